// Plain stand-in for DOTween's Ease (DG.Tweening): the curves the game asks for.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InOutCubic,
        OutBounce
    }
}
