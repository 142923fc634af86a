// Plain stand-in for NGUI's namespace AnimationOrTween (only `using`d by the game).
namespace AnimationOrTween
{
    public enum Direction
    {
    }
}
