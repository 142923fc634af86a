// Plain stand-in for DOTween's DOSetter (DG.Tweening.Core), the setter DOTween.To writes.
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T value);
}
