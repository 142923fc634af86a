// Plain stand-in for Unity's AnimatorStateInfo (UnityEngine): no member is read by the game.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
