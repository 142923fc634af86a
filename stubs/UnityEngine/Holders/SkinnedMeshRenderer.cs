// Plain stand-in for Unity's SkinnedMeshRenderer (UnityEngine): holds a blank material; no mesh, no rendering.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Component
    {
        public Material sharedMaterial = new Material();
    }
}
