// Plain stand-in for Unity's AudioSource (UnityEngine): keeps the playing and loop flags; no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool loop;

        private bool playing;

        public bool isPlaying { get { return playing; } }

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
