// Plain stand-in for Unity's ParticleSystem (UnityEngine): keeps the playing flag; no particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool playing;

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
