// Plain stand-in for Unity's AudioSource (UnityEngine): keeps the playing and loop flags; no sound.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public bool loop;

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
