// Plain stand-in for Unity's Physics (UnityEngine): overlap queries over the colliders' world boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // Every active, enabled collider whose world box reaches into the sphere.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> hits = new List<Collider>();
            foreach (Collider collider in Host.colliders)
            {
                if (collider.IsLive)
                {
                    Vector3 min, max;
                    collider.GetWorldBox(out min, out max);
                    Vector3 closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                    if ((closest - position).sqrMagnitude <= radius * radius)
                    {
                        hits.Add(collider);
                    }
                }
            }
            return hits.ToArray();
        }
    }
}
