// Plain stand-in for Unity's TextAsset (UnityEngine): the text of a file under Resources.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
}
