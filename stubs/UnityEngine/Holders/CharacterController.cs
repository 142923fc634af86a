// Plain stand-in for Unity's CharacterController (UnityEngine): Move shifts the transform; the only ground is the plane y = 0.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            isGrounded = position.y <= 0f;
            if (isGrounded)
            {
                position.y = 0f;
            }
            transform.position = position;
        }
    }
}
