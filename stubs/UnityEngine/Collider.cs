// Plain stand-in for Unity's Collider (UnityEngine): a box in the world that the host's trigger checks use (a unit box unless a BoxCollider).
namespace UnityEngine
{
    public class Collider : Component
    {
        internal int id;

        public bool enabled { get; set; } = true;

        internal virtual Vector3 BoxCenter { get { return Vector3.zero; } }

        internal virtual Vector3 BoxSize { get { return Vector3.one; } }

        // The world box around the transformed corners of the local box.
        internal void GetWorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 position = transform.position;
            Quaternion rotation = transform.rotation;
            Vector3 scale = transform.lossyScale;
            Vector3 half = BoxSize / 2f;
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            for (int corner = 0; corner < 8; corner++)
            {
                Vector3 local = BoxCenter + new Vector3((corner & 1) == 0 ? -half.x : half.x, (corner & 2) == 0 ? -half.y : half.y, (corner & 4) == 0 ? -half.z : half.z);
                Vector3 world = position + rotation * Vector3.Scale(scale, local);
                min = new Vector3(System.Math.Min(min.x, world.x), System.Math.Min(min.y, world.y), System.Math.Min(min.z, world.z));
                max = new Vector3(System.Math.Max(max.x, world.x), System.Math.Max(max.y, world.y), System.Math.Max(max.z, world.z));
            }
        }

        internal bool IsLive
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }
    }
}
