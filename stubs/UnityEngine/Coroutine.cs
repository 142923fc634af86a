// Plain stand-in for Unity's Coroutine (UnityEngine): a running IEnumerator and what it waits for.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal int lastStepFrame;
        internal float resumeTime;
        internal bool endOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        // Due in the frame's coroutine step: after `yield return null`/0 (any plain value) a frame later, after WaitForSeconds once the time is reached.
        internal bool IsDue
        {
            get { return !done && !endOfFrame && lastStepFrame < Host.frameCount && Time.time >= resumeTime; }
        }

        // Runs to the next yield.
        internal void Step()
        {
            lastStepFrame = Host.frameCount;
            bool more = false;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            if (!more)
            {
                done = true;
                return;
            }
            object current = routine.Current;
            resumeTime = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).seconds : 0f;
            endOfFrame = current is WaitForEndOfFrame;
        }
    }
}
