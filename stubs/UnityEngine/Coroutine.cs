// Plain stand-in for Unity's Coroutine (UnityEngine): a running IEnumerator and what it waits for.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal int lastStepFrame;
        internal float resumeTime;
        internal bool endOfFrame;
        internal Coroutine waitingFor;
        internal Coroutine waiter;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        // Due in the frame's coroutine step: after `yield return null`/0 (any plain value) a frame later, after WaitForSeconds once the time is reached.
        internal bool IsDue
        {
            get { return !done && waitingFor == null && !endOfFrame && lastStepFrame < Host.frameCount && Time.time >= resumeTime; }
        }

        // Runs to the next yield; a nested IEnumerator runs as a coroutine of its own that this one waits for.
        internal void Step()
        {
            lastStepFrame = Host.frameCount;
            resumeTime = 0f;
            endOfFrame = false;
            waitingFor = null;
            bool more = false;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            if (done)
            {
                return;
            }
            if (!more)
            {
                Stop();
                if (waiter != null && !waiter.done)
                {
                    waiter.Step();
                }
                return;
            }
            object current = routine.Current;
            if (current is WaitForSeconds)
            {
                resumeTime = Time.time + ((WaitForSeconds)current).seconds;
            }
            else if (current is WaitForEndOfFrame)
            {
                endOfFrame = true;
            }
            else if (current is Coroutine || current is IEnumerator)
            {
                Coroutine inner = current as Coroutine ?? owner.StartRoutine((IEnumerator)current, null);
                if (inner != null && !inner.done)
                {
                    waitingFor = inner;
                    inner.waiter = this;
                }
            }
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
