// Plain stand-in for Unity's HideInInspector attribute (UnityEngine): editor-only, no effect here.
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
