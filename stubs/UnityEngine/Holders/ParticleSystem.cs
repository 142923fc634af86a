// Plain stand-in for Unity's ParticleSystem (UnityEngine): no particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
