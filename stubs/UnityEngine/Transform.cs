// Plain stand-in for Unity's Transform (UnityEngine): the hierarchy, with world values being the parents' position, rotation and scale applied to the local ones.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        // The world position, rotation and scale stay.
        public void SetParent(Transform parent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Attach(parent);
            position = worldPosition;
            rotation = worldRotation;
            localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
            Host.RefreshTree(gameObject);
        }

        // Only the links; no lifecycle, no keeping of world values.
        internal void Attach(Transform parent)
        {
            if ((object)parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return (object)parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = (object)parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        internal Vector3 lossyScale
        {
            get { return (object)parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        // Setting forward turns the object without roll, as Quaternion.LookRotation(value) does.
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set
            {
                Vector3 direction = value.normalized;
                double yaw = Math.Atan2(direction.x, direction.z) * 180.0 / Math.PI;
                double pitch = -Math.Asin(Math.Max(-1f, Math.Min(1f, direction.y))) * 180.0 / Math.PI;
                rotation = Quaternion.Euler((float)pitch, (float)yaw, 0f);
            }
        }

        // Setting up turns the object by the shortest arc from the world's up, as Quaternion.FromToRotation(Vector3.up, value) does.
        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set
            {
                Vector3 to = value.normalized;
                if (to.y < -0.999999f)
                {
                    rotation = new Quaternion(1f, 0f, 0f, 0f);
                    return;
                }
                // cross(up, to) = (to.z, 0, -to.x); the half-way quaternion, normalized
                Quaternion arc = new Quaternion(to.z, 0f, -to.x, 1f + to.y);
                float length = (float)Math.Sqrt(arc.x * arc.x + arc.z * arc.z + arc.w * arc.w);
                rotation = new Quaternion(arc.x / length, 0f, arc.z / length, arc.w / length);
            }
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return (object)parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = (object)parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        // A child by name.
        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // By index like Unity, so children moved away during the loop are skipped as there.
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++)
            {
                yield return children[i];
            }
        }
    }
}
