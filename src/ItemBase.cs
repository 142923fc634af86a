using UnityEngine;

/// <summary>
/// 物品基类：道具、障碍物、怪物和BOSS都从这里继承
/// </summary>
public abstract class ItemBase : MonoBehaviour
{
    public int id;

    [HideInInspector]
    public ItemType itemType;

    /// <summary>
    /// 是否伤害过玩家
    /// </summary>
    [HideInInspector]
    public bool isHurtPlayer = false;

    /// <summary>
    /// 是否正在被磁铁吸收
    /// </summary>
    [HideInInspector]
    public bool isUseAbsorbing = false;

    /// <summary>
    /// Set by the player's look-ahead check so TriggerItemAnimation runs once per placement.
    /// </summary>
    [HideInInspector]
    public bool isTriggered = false;

    /// <summary>
    /// Reads the item's type from the item table; placing the item starts its normal animation.
    /// </summary>
    public virtual void SetData(int id)
    {
        this.id = id;
        itemType = ItemData.Instance.GetItemType(id);
        isTriggered = false;
        PlayItemAnimation();
    }

    public abstract void Init();

    //玩家碰到物品
    public abstract void GetItem();

    //玩家接近时触发的动画
    public abstract void TriggerItemAnimation();

    //物品的普通动画
    public abstract void PlayItemAnimation();

    //回收到对象池
    public abstract void Reset();

    //必杀技打到物品
    public virtual void MustKillEffect(int modelType)
    {
    }

    //磁铁吸收
    public virtual void UseAbsorbAnim(Transform target)
    {
    }
}
