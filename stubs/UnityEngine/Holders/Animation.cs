// Plain stand-in for Unity's Animation (UnityEngine): keeps the playing flag and the clip name; no playback.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private bool playing;
        private string clipName;

        public bool isPlaying { get { return playing; } }

        // Plays the default clip.
        public bool Play()
        {
            playing = true;
            clipName = null;
            return true;
        }

        public bool Play(string animation)
        {
            playing = true;
            clipName = animation;
            return true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
