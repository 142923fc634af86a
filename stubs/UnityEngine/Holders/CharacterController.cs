// Plain stand-in for Unity's CharacterController (UnityEngine): Move shifts the transform; the only ground is the plane y = 0.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        private bool grounded;

        public bool isGrounded { get { return grounded; } }

        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            grounded = position.y <= 0f;
            if (grounded)
            {
                position.y = 0f;
            }
            transform.position = position;
        }
    }
}
