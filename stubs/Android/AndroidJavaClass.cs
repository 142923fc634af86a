// Plain stand-in for Unity's AndroidJavaClass (UnityEngine), the Android bridge's class handle.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
