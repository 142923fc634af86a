/*
 * Base class for collectible props. SetData loads the coin, score and energy amounts for an item
 * id from ItemData, and GetItem adds them to GameData's totals, with a random chance of doubling
 * each coin and score award. UseAbsorbAnim runs a coroutine that pulls the prop toward a target
 * and collects it itself. Subclasses override GetItem to add effects and call HideObj, which only
 * deactivates the object. Reset stops the animation and particles when the prop returns to the
 * pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 道具基类
// 获取属性从表中
public class PropBase : ItemBase
{
    /// <summary>
    /// Amounts are zero until SetData runs; a zero amount skips that award in GetItem.
    /// </summary>
    [HideInInspector]
    public int addCoin = 0;     // 增加金币
    [HideInInspector]
    public int addScore = 0;    // 增加分数

    [HideInInspector]
    public int addPower = 0;    // 增加能量

    public Animation propAnim;
    public ParticleSystem propPS;

    /// <summary>
    /// Optional model child; subclasses reset its rotation and scale on Reset when it is assigned.
    /// </summary>
    public Transform modelTran;

    /// <summary>
    /// 磁铁状态下数据
    /// </summary>
    private float magnetTime;
    /// <summary>
    /// Elapsed absorb time and the limit after which the prop is collected whatever its distance;
    /// both are set at the start of each absorb.
    /// </summary>
    private float magnetCountTime;
    private float maxMagnetMoveTime;

    public bool isCanBeAbsorb = true;   //是否可以受到磁铁效果的影响


    /// <summary>
    /// 增加分数和金额是否为双倍
    /// </summary>
    private int coinDouble =1;
    /// <summary>
    /// Doubling factor of the latest award, 1 or 2, rerolled on every pickup.
    /// </summary>
    private int scoreDouble =1;

    public override void SetData(int id)
    {
        base.SetData(id);
        addCoin = ItemData.Instance.GetAddCoin(id);
        addScore = ItemData.Instance.GetAddScore(id);
        addPower = ItemData.Instance.GetAddPower(id);
    }

    public override void Init()
    {
        // Init only clears the absorbing flag, so SetData must still run for the prop to award
        // anything.
        isUseAbsorbing = false;
    }

    public override void GetItem()
    {
        
        ItemHelpManager.Instance.DailyMissionCheck(itemType);
        ItemHelpManager.Instance.PlaySound(id);
        if (addCoin > 0)
        {
            // A roll below coinDoubleRate doubles the award. For example, with addCoin 5,
            // CoinMultiple 2 and a doubled roll, CollectCoin grows by 20.
            if (Random.Range(0f, 1f) >= MonoSingletonBase<GameData>.Instance.coinDoubleRate)
            {
                coinDouble = 1;
            }
            else
            {
                coinDouble = 2;
            }

            MonoSingletonBase<GameData>.Instance.CollectCoin += (addCoin * MonoSingletonBase<GameData>.Instance.CoinMultiple * coinDouble);
        }
        if (addScore > 0)
        {
            // Same doubling roll as for coins, using scoreDoubleRate and ScoreMultiple.
            if (Random.Range(0f, 1f) >= MonoSingletonBase<GameData>.Instance.scoreDoubleRate)
            {
                scoreDouble = 1;
            }
            else
            {
                scoreDouble = 2;
            }

            MonoSingletonBase<GameData>.Instance.ScoreCount += (addScore * MonoSingletonBase<GameData>.Instance.ScoreMultiple * scoreDouble);
        }
        if (addPower > 0)
        {
            // Energy is added as is, with no multiplier or doubling.
            MonoSingletonBase<GameData>.Instance.CurEnergyNum += addPower;
        }



    }

    //实现特定道具动画 比如触发更改障碍物高低动画
    public override void TriggerItemAnimation() { }


    //道具的普通动画
    public override void PlayItemAnimation()
    {
        if (null != propAnim)
            propAnim.Play();
        if (null != propPS)
            propPS.Play();
    }

    // 回收到对象池
    public override void Reset()
    {
        // Reset leaves the amounts alone; they stay until the next SetData.
        isUseAbsorbing = false;
        if (null != propAnim)
            propAnim.Stop();
        if (null != propPS)
            propPS.Stop();
    }


    public override void UseAbsorbAnim(Transform target)
    {
        // Props with isCanBeAbsorb false ignore the magnet, and inactive objects are skipped
        // because a coroutine cannot be started on them.
        if (!isCanBeAbsorb) return;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(UseAbsorb(target));
        }
    }

    IEnumerator UseAbsorb(Transform target)
    {
        bool isLoop = true;
        isUseAbsorbing = true;
        // Clear the shared SmoothDamp velocity so the previous pull does not carry over. The
        // smooth time set next is maxRunSpeed/(2·runSpeed): 0.5 s at maximum speed, 1 s at half of
        // it.
        velocity = Vector3.zero;

        //吸收道具部分不需要计算时间流失速度
        //计算磁铁吸收时间
        magnetTime = MonoSingletonBase<GameData>.Instance.maxRunSpeed / (MonoSingletonBase<GameData>.Instance.runSpeed*2f);

        magnetCountTime = 0;
        // The pull lasts at most 0.3 s before the prop is collected.
        maxMagnetMoveTime = 0.3f;
        while (isLoop)
        {
            // The aim point is 0.5 units above and 3 units ahead of the target, along the target's
            // own axes.
            transform.position = Vector3.SmoothDamp(transform.position, target.position+target.up*0.5f+target.forward*3, ref velocity, magnetTime);
            // The smooth time drops by 0.05 each frame until it reaches about 0.1, so the pull
            // tightens; from 0.5 that takes about 8 frames.
            if (magnetTime > 0.1f)
            {
                magnetTime -= 0.05f;
            }

            magnetCountTime += Time.smoothDeltaTime;

            float checkCanGetItemDis = Vector3.Distance(transform.position, target.position + target.up * 0.5f + target.forward * 3);
            // The prop is collected within 0.6 units of the aim point or after 0.3 s; the loop
            // then ends after this frame's yield.
            if (checkCanGetItemDis < 0.6f || magnetCountTime > maxMagnetMoveTime)
            {
                isLoop = false;
                GetItem();
            }

            yield return null;
        }
    }

    /// <summary>
    /// SmoothDamp velocity shared across frames of one pull and reset when each pull starts.
    /// </summary>
    Vector3 velocity = Vector3.zero;

    /// <summary>
    /// Only deactivates the object; subclasses call it to remove a collected prop.
    /// </summary>
    protected virtual void HideObj()
    {
        gameObject.SetActive(false);

    }

    public virtual void BeAttackedAnimation()
    {
    }
}
