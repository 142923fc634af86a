// Plain stand-in for Unity's Animation (UnityEngine): keeps the playing flag and the clip name; no playback.
namespace UnityEngine
{
    public class Animation : Component
    {
        private bool playing;
        private string clipName;

        // Plays the default clip.
        public bool Play()
        {
            return Play(null);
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
