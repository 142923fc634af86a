/*
 * Drives the pet's Animator by firing its IdleTrigger or ShowTrigger. Init must run first to fetch
 * the Animator on this object.
 */
using UnityEngine;

/// <summary>
/// 宠物animator 管理器
/// </summary>
public class PetAnimatorManager : MonoBehaviour
{
    private Animator anim;

    public void Init()
    {
        anim = GetComponent<Animator>();
    }

    //待机
    public void Idle()
    {
        anim.SetTrigger("IdleTrigger");
    }

    //展示
    public void Show()
    {
        anim.SetTrigger("ShowTrigger");
    }
}
