// Plain stand-in for DOTween's Tweener (DG.Tweening): moves one value from its start to its end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly float duration;
        private readonly bool isAngle;
        private Vector3 startValue;
        private Vector3 endValue;
        private bool started;
        private float elapsed;
        private int completedLoops;

        internal Tweener(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool isAngle)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.isAngle = isAngle;
        }

        // Sets the value to the end value at once and tweens back to the current one.
        internal void MakeFrom()
        {
            Vector3 current = getter();
            setter(endValue);
            endValue = current;
        }

        internal override float Run(float deltaTime)
        {
            if (!started)
            {
                started = true;
                startValue = getter();
                if (isAngle)
                    endValue = new Vector3(startValue.x + ShortAngle(endValue.x - startValue.x), startValue.y + ShortAngle(endValue.y - startValue.y), startValue.z + ShortAngle(endValue.z - startValue.z));
            }
            elapsed += deltaTime;
            while (elapsed >= duration)
            {
                completedLoops++;
                if (loops >= 0 && completedLoops >= loops)
                {
                    Apply(completedLoops - 1, 1f);
                    return elapsed - duration;
                }
                elapsed -= duration;
                if (loopType == LoopType.Incremental)
                {
                    Vector3 change = endValue - startValue;
                    startValue = endValue;
                    endValue += change;
                }
            }
            Apply(completedLoops, elapsed / duration);
            return -1;
        }

        private void Apply(int loop, float position)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                position = 1f - position;
            setter(startValue + (endValue - startValue) * Eased(position));
            if (onUpdate != null)
                onUpdate();
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4f * t * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) * (2f - 2f * t) / 2f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f)
                        return 7.5625f * t * t;
                    if (t < 2f / 2.75f)
                    {
                        t -= 1.5f / 2.75f;
                        return 7.5625f * t * t + 0.75f;
                    }
                    if (t < 2.5f / 2.75f)
                    {
                        t -= 2.25f / 2.75f;
                        return 7.5625f * t * t + 0.9375f;
                    }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                // Every ease but Linear, InOutCubic and OutBounce takes the OutQuad curve 1 - (1 -
                // t)² here, so t = 0.5 gives 0.75; DOTween gives each Ease its own curve.
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }

        // The shortest way round from one angle to another, in -180..180.
        private static float ShortAngle(float change)
        {
            change %= 360f;
            if (change > 180f)
                change -= 360f;
            else if (change < -180f)
                change += 360f;
            return change;
        }
    }
}
