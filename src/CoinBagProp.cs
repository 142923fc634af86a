/*
 * Coin-bag pickup: applies the shared PropBase reward, shows the coin particle, drops coin visuals
 * for addCoin and hides itself, with its idle animation turned off.
 */
using UnityEngine;

public class CoinBagProp : PropBase
{

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        base.GetItem();

        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);
        DropItemManager.Instance.DropCoin(transform.position, addCoin);
        HideObj();
    }

    public override void PlayItemAnimation()
    {

    }

    public override void Reset()
    {
        base.Reset();

        // 设置model状态
        if (null != modelTran)
        {
            // Only scale is restored here; rotation is left as it was, unlike CoinProp.
            modelTran.localScale = Vector3.one;
        }
    }




}
