/*
 * Spring that makes the player jump from its own position. If the player is enlarged or in
 * must-kill mode, it is knocked forward and slightly up for two seconds of unpaused time, then
 * deactivated. Its animation hook only plays the particle system, and Reset only stops it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 弹簧 用来跳起落位置
/// </summary>
public class SpringProp : PropBase
{
    
    public override void Init()
    {
        base.Init();
        // propAnim is used without a null check, so it must be assigned.
        propAnim.Play("idle");
    }

    public override void GetItem()
    {
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge || MonoSingletonBase<GameData>.Instance.isMustKill)
        {
            MustKillEffect(MonoSingletonBase<GameData>.Instance.selectedModelType);
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.HighJump);
        propAnim.Play("change");
        // The jump is started from the spring's own position, and the spring stays visible.
        PlayerController.Instance.StartSpringJump(transform.position);
    }

    public override void MustKillEffect(int modelType)
    {
        // modelType is not used; the knock-away is the same for every model.
        StartCoroutine("MovingItem");
    }
    


    IEnumerator MovingItem()
    {
        float flytime = 2f;
        // Moving 80 units/s along (0, 0.3, 1) covers about 167 units in two seconds.
        float attackSpeed = 80;
        Vector3 attackDirect = Vector3.up * 0.3f + Vector3.forward;
        while (flytime > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                //暂停状态 就等待
                yield return null;
            }
            flytime -= Time.deltaTime;
            transform.Translate(attackDirect * attackSpeed * Time.deltaTime, Space.Self);
            yield return null;
        }

        gameObject.SetActive(false);
    }

    //播放动画
    public override void PlayItemAnimation()
    {
        // Only the particle system plays here; propAnim clips are handled by Init and GetItem.
        if (null != propPS)
            propPS.Play();
    }

    public override void Reset()
    {
        // PropBase.Reset is not called, so propAnim is not stopped and the absorbing flag is not
        // cleared here.
        if (null != propPS)
            propPS.Stop();
    }
}
