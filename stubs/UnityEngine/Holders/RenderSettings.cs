// Plain stand-in for Unity's RenderSettings (UnityEngine): keeps the fog distances set; no rendering.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static float fogStartDistance = 0f;
        public static float fogEndDistance = 300f;
    }
}
