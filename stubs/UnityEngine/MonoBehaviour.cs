// Plain stand-in for Unity's MonoBehaviour (UnityEngine): the lifecycle calls, coroutines, Invoke and messages by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool isLive;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Awake when the object is first active; OnEnable/OnDisable as "active and enabled" changes;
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
            bool live = active && enabled && !destroyed;
            if (live != isLive)
            {
                isLive = live;
                CallLifecycle(live ? "OnEnable" : "OnDisable");
            }
            if (!active && coroutines.Count > 0)
            {
                StopAllCoroutines();
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartRoutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = FindMethod(GetType(), methodName, -1);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartRoutine((IEnumerator)Call(method, value), methodName);
        }

        internal Coroutine StartRoutine(IEnumerator routine, string methodName)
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
            coroutines.Add(coroutine);
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.methodName == methodName)
                {
                    coroutine.Stop();
                }
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.routine == routine)
                {
                    coroutine.Stop();
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
            {
                routine.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Stop();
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
            MethodInfo method = FindMethod(GetType(), methodName, 0);
            if (method != null)
            {
                Call(method, null);
            }
        }

        // A message by name: a method with no parameter or one (given value); false if there is none.
        internal bool CallMessage(string methodName, object value)
        {
            MethodInfo method = FindMethod(GetType(), methodName, -1);
            if (method == null)
            {
                return false;
            }
            Call(method, value);
            return true;
        }

        // Like Unity, an exception in a script is logged and the frame goes on.
        internal object Call(MethodInfo method, object value)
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

        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        // The most derived instance method of that name, private ones and base classes' too;
        // parameterCount -1 takes one with no parameter or one.
        internal static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            (Type, string, int) key = (type, methodName, parameterCount);
            MethodInfo found;
            if (!methodCache.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        int count = method.GetParameters().Length;
                        if (method.Name == methodName && !method.IsGenericMethodDefinition && (count == parameterCount || (parameterCount < 0 && count <= 1)))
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
