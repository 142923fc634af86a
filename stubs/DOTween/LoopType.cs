// Plain stand-in for DOTween's LoopType (DG.Tweening).
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }
}
