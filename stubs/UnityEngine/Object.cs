// Plain stand-in for Unity's Object (UnityEngine): names, Instantiate as a deep copy, Destroy, and Unity's null for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string objectName = "";
        internal bool destroyed;

        public string name
        {
            get { Component component = this as Component; return (object)component != null ? component.gameObject.objectName : objectName; }
            set { Component component = this as Component; if ((object)component != null) component.gameObject.objectName = value; else objectName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            // Two different destroyed objects compare equal here, since each counts as null. Unity
            // compares them by instance ID, so a destroyed object equals only itself.
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // Like Unity a destroyed object equals null; otherwise (and unlike Unity for two destroyed objects) only itself.
        public override bool Equals(object other)
        {
            return other == null ? destroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent);
        }

        // Unity destroys at the end of the frame; outside a frame (host code) at once.
        public static void Destroy(GameObject obj)
        {
            if (!obj)
            {
                return;
            }
            if (Host.inFrame)
            {
                Host.pendingDestroys.Add(obj);
            }
            else
            {
                Host.DestroyNow(obj);
            }
        }

        // Like Unity, for a root object.
        public static void DontDestroyOnLoad(GameObject target)
        {
            target.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject gameObject in Host.objects)
            {
                T component = gameObject.GetComponent<T>();
                if (component != null && gameObject.activeInHierarchy)
                {
                    return component;
                }
            }
            return null;
        }

        // The deep copy: the tree, then every component's fields with references inside the tree re-pointed to the copy.
        private static Object Clone(Object original, Transform parent)
        {
            GameObject sourceRoot = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> components = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(sourceRoot, map, components);
            root.objectName = sourceRoot.objectName + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in components)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            // With a parent the local values stay; without, the copy stands where the original does in the world.
            if (parent != null)
            {
                root.transform.Attach(parent);
            }
            else
            {
                root.transform.position = sourceRoot.transform.position;
                root.transform.rotation = sourceRoot.transform.rotation;
            }
            if (parent == null || parent.gameObject.inScene)
            {
                Host.AddToScene(root);
            }
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> components)
        {
            GameObject copy = new GameObject(source.objectName, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
                    componentCopy.gameObject = copy;
                    copy.components.Add(componentCopy);
                    map[component] = componentCopy;
                    components.Add(new KeyValuePair<Component, Component>(component, componentCopy));
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map, components).transform.Attach(copy.transform);
            }
            return copy;
        }

        private static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        // Every instance field, public or private, of the component's classes (not the engine's bookkeeping).
        private static List<FieldInfo> CopiedFields(Type type)
        {
            List<FieldInfo> fields;
            if (!fieldCache.TryGetValue(type, out fields))
            {
                fields = new List<FieldInfo>();
                // This copies every instance field, private ones that are not serialized too.
                // Unity's Instantiate copies only serialized fields (public ones or ones marked
                // SerializeField), so other fields keep the values the copy is created with.
                for (Type t = type; t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                {
                    if (t != typeof(MonoBehaviour))
                    {
                        fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                    }
                }
                fieldCache[type] = fields;
            }
            return fields;
        }

        // Values and strings are copied, engine objects re-pointed, arrays and lists copied anew; other
        // objects (dictionaries, delegates, ...) keep the copy's own fresh value as Unity does, or are shared if it has none.
        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in CopiedFields(source.GetType()))
            {
                object value = field.GetValue(source);
                if (value == null || value is string || field.FieldType.IsValueType || value is Object)
                {
                    field.SetValue(copy, MapElement(value, map));
                }
                else if (value is Array)
                {
                    Array array = (Array)value;
                    Array arrayCopy = Array.CreateInstance(field.FieldType.GetElementType() ?? typeof(object), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(MapElement(array.GetValue(i), map), i);
                    }
                    field.SetValue(copy, arrayCopy);
                }
                else if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object element in (IList)value)
                    {
                        listCopy.Add(MapElement(element, map));
                    }
                    field.SetValue(copy, listCopy);
                }
                else if (!(value is Delegate) && field.GetValue(copy) == null)
                {
                    field.SetValue(copy, value);
                }
            }
        }

        private static object MapElement(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped))
            {
                return mapped;
            }
            return value;
        }
    }
}
