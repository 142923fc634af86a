using UnityEngine;

/// <summary>
/// 动物animator 管理器
/// </summary>
public class MonsterAnimatorManager : MonoBehaviour{

    private Animator anim;
    /// <summary>
    /// Call before any trigger method, since they use the cached Animator without a check.
    /// </summary>
    public void Init()
    {

        anim = transform.GetComponent<Animator>();
    }

    /// <summary>
    /// 呼吸
    /// </summary>
    public void Idle()
    {

    }

    /// <summary>
    /// 跑步
    /// </summary>
    public void Run()
    {
        // Trigger names must match the Animator controller's parameters.
        anim.SetTrigger("RunTrigger");

    }

    /// <summary>
    /// 受击
    /// </summary>
    public void BeHit()
    {
        anim.SetTrigger("BeHitTrigger");
    }

    public void Attack()
    {
        anim.SetTrigger("AttackTrigger");
    }
}
