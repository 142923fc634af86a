/*
 * Gold-brick pickup: applies the shared reward, shows the coin particle, drops coin visuals for
 * addCoin and hides itself.
 */
using UnityEngine;

/// <summary>
/// 金砖
/// </summary>
public class GoldBrickProp : PropBase
{

    public override void GetItem()
    {
        base.GetItem();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);
        DropItemManager.Instance.DropCoin(transform.position, addCoin);
        HideObj();
    }

    public override void Reset()
    {
        base.Reset();
        // 设置model状态
        if (null != modelTran)
        {
            // Only scale is restored; rotation is left unchanged.
            modelTran.localScale = Vector3.one;
        }
    }
}
