// Plain stand-in for DOTween's TweenSettingsExtensions (DG.Tweening): the chained settings of a tween.
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = delay;
            return tween;
        }

        // loops -1 loops without end.
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            // Sets loops even on a running tween, and Run reads it on each step; DOTween ignores
            // SetLoops once the tween has started.
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }

        public static T SetId<T>(this T tween, object id) where T : Tween
        {
            tween.id = id;
            return tween;
        }

        public static T OnComplete<T>(this T tween, Action action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        public static T OnUpdate<T>(this T tween, Action action) where T : Tween
        {
            tween.onUpdate = action;
            return tween;
        }

        public static T From<T>(this T tweener) where T : Tweener
        {
            tweener.MakeFrom();
            return tweener;
        }
    }
}
