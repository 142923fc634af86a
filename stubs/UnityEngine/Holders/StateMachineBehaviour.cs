// Plain stand-in for Unity's StateMachineBehaviour (UnityEngine): the callback a state's script overrides.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
