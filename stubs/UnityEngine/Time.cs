// Plain stand-in for Unity's Time (UnityEngine): follows the delta times the host's frames are given.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float smoothDeltaTime { get; internal set; }
    }
}
