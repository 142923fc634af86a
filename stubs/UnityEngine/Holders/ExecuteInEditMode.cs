// Plain stand-in for Unity's ExecuteInEditMode attribute (UnityEngine): editor-only, no effect here.
namespace UnityEngine
{
    public class ExecuteInEditMode : System.Attribute
    {
    }
}
