// Plain stand-in for Unity's Animation (UnityEngine): no playback.
namespace UnityEngine
{
    public class Animation : Component
    {
        // Plays the default clip.
        public void Play()
        {
        }

        public void Play(string animation)
        {
        }

        public void Stop()
        {
        }
    }
}
