// Plain stand-in for PoolManager's SpawnPool (PathologicalGames): spawns copies of prefabs and keeps despawned ones for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        private Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();
        private Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(string prefabName)
        {
            return Spawn(prefabName, transform);
        }

        // Reuses a despawned copy of the prefab "Prefabs/<prefabName>" or makes a new one, under parent and active.
        public Transform Spawn(string prefabName, Transform parent)
        {
            Transform instance;
            List<Transform> free;
            if (despawned.TryGetValue(prefabName, out free) && free.Count > 0)
            {
                instance = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
            }
            else
            {
                GameObject copy = Instantiate(Resources.Load<GameObject>("Prefabs/" + prefabName));
                copy.name = prefabName;
                instance = copy.transform;
            }
            spawned[instance] = prefabName;
            instance.parent = parent;
            instance.gameObject.SetActive(true);
            return instance;
        }

        // Deactivates a copy this pool spawned and keeps it under the pool for reuse.
        public void Despawn(Transform instance)
        {
            string prefabName;
            if (!spawned.TryGetValue(instance, out prefabName))
                return;
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
            instance.parent = transform;
            List<Transform> free;
            if (!despawned.TryGetValue(prefabName, out free))
            {
                free = new List<Transform>();
                despawned[prefabName] = free;
            }
            free.Add(instance);
        }
    }
}
