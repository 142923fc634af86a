/*
 * Leaf pickup: applies the shared reward, shows the score particle, hides itself and drops score
 * visuals for addScore.
 */
using UnityEngine;

/// <summary>
/// 树叶
/// </summary>
public class LeafProp : PropBase
{
    public override void GetItem()
    {
        base.GetItem();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetScore);

        HideObj();

        // The drop still uses the leaf's position after HideObj, because deactivation leaves the
        // transform in place.
        DropItemManager.Instance.DropScore(transform.position, addScore);
    }
    public override void Reset()
    {
        base.Reset();

        // 设置model状态
        if (null != modelTran)
        {
            modelTran.localEulerAngles = Vector3.zero;
            modelTran.localScale = Vector3.one;
        }
    }
}
