/*
 * Fruit pickup: applies the shared reward, records the fruit in GameData, shows the score
 * particle, drops score visuals and hides itself.
 */
using UnityEngine;

/// <summary>
/// 普通分数
/// </summary>
public class FruitProp : PropBase
{
    public override void GetItem()
    {
        base.GetItem();
        // The fruit is recorded under this prop's itemType.
        MonoSingletonBase<GameData>.Instance.AddFruit(itemType);

        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetScore);
        DropItemManager.Instance.DropScore(transform.position, addScore);

        HideObj();
        
    }

    public override void Reset()
    {
        base.Reset();

        // 设置model状态
        if (null != modelTran)
        {
            // Reset rotation and scale so a pooled fruit reappears in its default pose.
            modelTran.localEulerAngles = Vector3.zero;
            modelTran.localScale = Vector3.one;
        }
    }
}
