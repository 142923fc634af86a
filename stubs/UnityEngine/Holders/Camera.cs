// Plain stand-in for Unity's Camera (UnityEngine): maps points between world and screen from its transform; no rendering.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        // A perspective view on a 1280 x 720 screen.
        private const float fieldOfView = 60f;
        private const int pixelWidth = 1280;
        private const int pixelHeight = 720;

        // Half the view height at the given distance in front of the camera.
        private float HalfHeight(float depth)
        {
            return (float)Math.Tan(fieldOfView * Math.PI / 360.0) * depth;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight(local.z);
            float halfWidth = halfHeight * pixelWidth / pixelHeight;
            return new Vector3((local.x / halfWidth + 1f) * 0.5f * pixelWidth, (local.y / halfHeight + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeight(position.z);
            float halfWidth = halfHeight * pixelWidth / pixelHeight;
            Vector3 local = new Vector3((position.x / pixelWidth * 2f - 1f) * halfWidth, (position.y / pixelHeight * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
