// Plain stand-in for Unity's MonoBehaviour (UnityEngine): the lifecycle calls, coroutines, Invoke and messages by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool isLive;
        internal bool started;

        // Awake when the object is first active; OnEnable/OnDisable as its being active changes;
        // coroutines stop when the object goes inactive.
        internal void Refresh()
        {
            if (destroyed)
            {
                return;
            }
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                CallLifecycle("Awake");
            }
            bool active = gameObject.activeInHierarchy;
            bool live = active && !destroyed;
            if (live != isLive)
            {
                isLive = live;
                CallLifecycle(live ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                StopAllCoroutines();
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartRoutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = FindMethod(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartRoutine((IEnumerator)Call(method, value), methodName);
        }

        private Coroutine StartRoutine(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine, methodName);
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in Host.coroutines)
            {
                if (coroutine.owner == (object)this && coroutine.methodName == methodName)
                {
                    coroutine.done = true;
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Host.coroutines)
            {
                if (coroutine.owner == (object)this)
                {
                    coroutine.done = true;
                }
            }
        }

        // The method runs once Time.time reaches now + time, whether or not this script is enabled.
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(entry => entry.owner == (object)this && entry.methodName == methodName);
        }

        internal void CallLifecycle(string methodName)
        {
            CallMessage(methodName, null);
        }

        // A message by name: a method with no parameter or one (given value); false if there is none.
        internal bool CallMessage(string methodName, object value)
        {
            MethodInfo method = FindMethod(GetType(), methodName);
            if (method == null)
            {
                return false;
            }
            Call(method, value);
            return true;
        }

        // Like Unity, an exception in a script is logged and the frame goes on.
        private object Call(MethodInfo method, object value)
        {
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        // The most derived instance method of that name with no parameter or one, private ones and base classes' too.
        private static MethodInfo FindMethod(Type type, string methodName)
        {
            (Type, string) key = (type, methodName);
            MethodInfo found;
            if (!methodCache.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (method.Name == methodName && method.GetParameters().Length <= 1)
                        {
                            found = method;
                            break;
                        }
                    }
                }
                methodCache[key] = found;
            }
            return found;
        }
    }
}
