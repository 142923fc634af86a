// Plain stand-in for DOTween's DOGetter (DG.Tweening.Core), the getter DOTween.To reads.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
}
