// Plain stand-in for Unity's WaitForSeconds (UnityEngine): a coroutine waits until Time.time has gone on by the seconds.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
