// Plain stand-in for DOTween's Tween (DG.Tweening): the base of Tweener and Sequence.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isKilled;
        internal Action onComplete;
        internal Action onUpdate;

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Kill()
        {
            isKilled = true;
        }

        // Moves the tween on by deltaTime; returns the time left over once it is complete, or -1 while it runs.
        internal float Advance(float deltaTime)
        {
            if (delay > 0)
            {
                delay -= deltaTime;
                if (delay > 0)
                    return -1;
                deltaTime = -delay;
                delay = 0;
            }
            float left = Run(deltaTime);
            if (left >= 0)
            {
                isComplete = true;
                if (onComplete != null)
                    onComplete();
            }
            return left;
        }

        internal abstract float Run(float deltaTime);
    }
}
