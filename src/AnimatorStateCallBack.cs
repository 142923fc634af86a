/*
 * Tells the assigned AnimatorManager each time the animator enters the state this behaviour sits
 * on.
 */
using UnityEngine;

/// <summary>
/// 展示状态的回调：进入状态时通知AnimatorManager
/// </summary>
public class AnimatorStateCallBack : StateMachineBehaviour
{
    [HideInInspector]
    public AnimatorManager animatorManager;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animatorManager.EnterShowStateCallBack();
    }
}
