// Plain stand-in for DOTween (DG.Tweening): keeps the running tweens and moves them on each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(System.Func<float> getter, System.Action<float> setter, float endValue, float duration)
        {
            return Add(new Tweener(null, () => new Vector3(getter(), 0f, 0f), v => setter(v.x), new Vector3(endValue, 0f, 0f), duration, false));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        // Kills the tweens whose id or target is targetOrId; tweens inside a Sequence are left to it.
        public static int Kill(object targetOrId)
        {
            int count = 0;
            foreach (Tween tween in tweens)
            {
                if (!tween.isKilled && (Equals(tween.id, targetOrId) || ReferenceEquals(tween.target, targetOrId)))
                {
                    tween.isKilled = true;
                    count++;
                }
            }
            return count;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static void SetPlaying(object target, bool isPlaying)
        {
            foreach (Tween tween in tweens)
            {
                if (ReferenceEquals(tween.target, target))
                    tween.isPlaying = isPlaying;
            }
        }

        // Called by Host.Frame: moves every playing tween on by deltaTime, dropping finished and killed ones.
        internal static void HostUpdate(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                // A tween whose target was destroyed is killed, as DOTween's safe mode does.
                if (tween.target is Object && (Object)tween.target == null)
                    tween.isKilled = true;
                if (!tween.isKilled && tween.isPlaying)
                    tween.Advance(deltaTime);
            }
            tweens.RemoveAll(tween => tween.isKilled || tween.isComplete);
        }

        internal static void HostReset()
        {
            tweens.Clear();
        }
    }
}
