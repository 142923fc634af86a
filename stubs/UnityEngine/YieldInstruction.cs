// Plain stand-in for Unity's YieldInstruction (UnityEngine): what a coroutine may yield to wait.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
