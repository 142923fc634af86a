/*
 * Spring bed that launches the player toward targetPosition through PlayerController.GoToTarget,
 * passing its lane, curve, duration, direction and short-spring settings. If the player is
 * enlarged or in must-kill mode, the bed is knocked away instead: a coroutine moves it forward and
 * slightly up in its local space for two seconds, waits while the game is paused, then deactivates
 * it. propAnim must be assigned, since its clips are played without a null check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 平行的弹簧床
/// </summary>
public class SpringBedProp : PropBase
{

    public Transform targetPosition;//下一个目标点

    public bool isSpringVeryShort = false;              //是不是很短的弹簧床

    /// <summary>
    /// curveValue, useTime, laneType and the two flags are passed unchanged to GoToTarget.
    /// </summary>
    public float curveValue = 0.1f;
    public float useTime = 1f;

    public LaneType laneType = LaneType.Center;

    /// <summary>
    /// 是往前闪现 还是往后退
    /// </summary>
    public bool isSpringForward = true;


    public override void Init()
    {
		base.Init();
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
        // After a launch the bed plays its change clip and stays visible.
        PlayerController.Instance.GoToTarget(laneType, targetPosition.position,curveValue, useTime, isSpringForward, isSpringVeryShort);
    }

    public override void MustKillEffect(int modelType)
    {
        // modelType is not used; the knock-away is the same for every model.
        StartCoroutine("MovingItem");
    }


    IEnumerator MovingItem()
    {
        float flytime = 2f;
        // At 80 units/s along (0, 0.3, 1), two seconds of movement cover about 167 units.
        float attackSpeed = 80;
        Vector3 attackDirect = Vector3.up * 0.3f + Vector3.forward;
        while (flytime > 0)
        {
            // Paused frames do not lower flytime, so only unpaused time counts toward the two
            // seconds.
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
}
