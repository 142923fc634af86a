// Plain stand-in for DOTween's ShortcutExtensions (DG.Tweening): the tweens started on a Transform.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in this stub, while DOTween rounds the moved values to whole numbers
        /// when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new Tweener(target, () => target.position, v => target.position = v, endValue, duration, false));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, false));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () => new Vector3(target.localPosition.x, 0f, 0f),
                v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z), new Vector3(endValue, 0f, 0f), duration, false));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () => new Vector3(target.localPosition.y, 0f, 0f),
                v => target.localPosition = new Vector3(target.localPosition.x, v.x, target.localPosition.z), new Vector3(endValue, 0f, 0f), duration, false));
        }

        // Adds the move to the position step by step, so other tweens on the position still apply.
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            Vector3 moved = Vector3.zero;
            return DOTween.Add(new Tweener(target, () => moved, v => { target.position += v - moved; moved = v; }, byValue, duration, false));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration, false));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, true));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, true));
        }

        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        /// <summary>
        /// Returns nothing in this stub, while DOTween's DOPause and DOPlay return how many tweens
        /// they affected.
        /// </summary>
        public static void DOPause(this Component target)
        {
            DOTween.SetPlaying(target, false);
        }

        public static void DOPlay(this Component target)
        {
            DOTween.SetPlaying(target, true);
        }
    }
}
