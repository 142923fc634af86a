/*
 * Colour-egg pickup: applies the shared reward and coin particle, hides itself, and adds one to
 * GameData.curEggCount.
 */
using UnityEngine;
/// <summary>
/// 彩蛋 彩蛋就是收集彩条 集满后可以得到超级奖励 
/// </summary>
public class ColorEggProp : PropBase {
    
    public override void Init()
    {
		base.Init();

        // In the ShenHe pay version the egg is deactivated as soon as it is initialised.
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe)
        {
            gameObject.SetActive(false);
            return;
        }

    }

    public override void GetItem()
    {

        base.GetItem();

        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);

        HideObj();

        // Each pickup adds exactly one egg.
        MonoSingletonBase<GameData>.Instance.curEggCount += 1;
    }
}
