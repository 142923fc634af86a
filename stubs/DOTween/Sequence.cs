// Plain stand-in for DOTween's Sequence (DG.Tweening): plays its appended tweens one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int index;

        public Sequence Append(Tween tween)
        {
            DOTween.Remove(tween);
            tweens.Add(tween);
            return this;
        }

        /// <summary>
        /// Ignores loops in this stub, unlike DOTween, where a looped Sequence replays.
        /// </summary>
        internal override float Run(float deltaTime)
        {
            while (index < tweens.Count)
            {
                deltaTime = tweens[index].Advance(deltaTime);
                if (deltaTime < 0)
                    return -1;
                index++;
            }
            return deltaTime;
        }
    }
}
