// Plain stand-in for Unity's AudioSource (UnityEngine): keeps the loop flag; no sound.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public bool loop;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
