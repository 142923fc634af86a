// Plain stand-in for Unity's WaitForEndOfFrame (UnityEngine): a coroutine waits until the end of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
