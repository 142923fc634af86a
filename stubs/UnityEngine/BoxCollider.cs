// Plain stand-in for Unity's BoxCollider (UnityEngine): a box of a size about a center, in the object's local space.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 BoxCenter { get { return center; } }

        internal override Vector3 BoxSize { get { return size; } }
    }
}
