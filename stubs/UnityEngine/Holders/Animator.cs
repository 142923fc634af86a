// Plain stand-in for Unity's Animator (UnityEngine): keeps the parameters, triggers and speed set on it; no playback.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        public float speed = 1f;

        private Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private Dictionary<string, float> floats = new Dictionary<string, float>();

        // A trigger is a bool that stays set until reset (no state machine consumes it here).
        public void SetTrigger(string name)
        {
            bools[name] = true;
        }

        public void ResetTrigger(string name)
        {
            bools[name] = false;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        // No controller here, so no state holds a behaviour.
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            return new T[0];
        }
    }
}
