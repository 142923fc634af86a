/*
 * Plain coin pickup that applies the shared reward, shows the coin particle, hides itself and
 * optionally drops coin visuals.
 */
using UnityEngine;

/// <summary>
/// 普通金币
/// </summary>
public class CoinProp : PropBase
{
    /// <summary>
    /// 是否显示掉落金币
    /// </summary>
    public bool isShowDropCoin = true;


    public override void Init()
    {
        base.Init();


        // Init sets the flag back to true so that a false value from an earlier use does not carry
        // into the next spawn.
        isShowDropCoin = true;
    }

    public override void GetItem()
    {
        base.GetItem();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);
        HideObj();
        if (isShowDropCoin)
        {
            // transform.position is still valid after HideObj, because deactivating the object
            // does not move it.
            DropItemManager.Instance.DropCoin(transform.position, addCoin);
        }
    }


    public override void Reset()
    {
        base.Reset();
        // 设置model状态
        if (null != modelTran)
        {
            // Clear rotation and scale so a pooled coin comes back in its default pose.
            modelTran.localEulerAngles = Vector3.zero;
            modelTran.localScale = Vector3.one;
        }
    }
}
