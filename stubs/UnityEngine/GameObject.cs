// Plain stand-in for Unity's GameObject (UnityEngine): name, tag, layer, activity, components and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool dontDestroyOnLoad;
        private readonly Transform ownTransform;

        /// <summary>
        /// Any string is taken as a tag here; Unity throws when a tag not defined in the project is
        /// assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            Host.AddToScene(this);
        }

        // An object out of the scene (a prefab template, or a copy being built).
        internal GameObject(string name, bool inScene)
        {
            objectName = name;
            activeSelf = true;
            this.inScene = inScene;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
        }

        public Transform transform { get { return ownTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return inScene && !destroyed && activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Host.RefreshTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            if (inScene)
            {
                Host.Register(component);
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.Refresh();
                }
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component) && !component.destroyed)
                {
                    return component;
                }
            }
            return null;
        }

        // Calls the method of that name on every script of this object, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.destroyed)
                {
                    received |= behaviour.CallMessage(methodName, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // An active object in the scene by name.
        public static GameObject Find(string name)
        {
            // Matches the whole name only, so a name with '/' finds just an object named exactly
            // so; Unity reads '/' as a path down the hierarchy.
            foreach (GameObject gameObject in Host.objects)
            {
                if (gameObject.objectName == name && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }
    }
}
