// Plain stand-in for Unity's Component (UnityEngine): a part of a GameObject, reaching its object's members.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>
        /// A destroyed component still reaches its object here, and so transform, tag and
        /// GetComponent still work through it; Unity throws MissingReferenceException on such
        /// access.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        // Like Unity: this object and its active children.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectComponents(gameObject, found);
            return found.ToArray();
        }

        private static void CollectComponents<T>(GameObject gameObject, List<T> found)
        {
            if (gameObject.inScene && !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components)
            {
                if (component is T && !component.destroyed)
                {
                    found.Add((T)(object)component);
                }
            }
            foreach (Transform child in gameObject.transform.children)
            {
                CollectComponents(child.gameObject, found);
            }
        }
    }
}
