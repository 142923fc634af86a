using UnityEngine;

public class CommonObstacle : ObstacleBase
{
    
    /// <summary>
    /// The base hit runs first, then in challenge mode every hit also counts toward the
    /// boss-obstacle statistic.
    /// </summary>
    public override void GetItem()
    {
        base.GetItem();
        if (GameData.Instance.isTiaoZhanModel)
        {
            GameData.Instance.hitBossObsCount++;
        }      
    }

    /// <summary>
    /// Met ahead of the runner: in challenge mode every one met counts, so those not hit earn the
    /// dodge bonus.
    /// </summary>
    public override void TriggerItemAnimation()
    {
        if (GameData.Instance.isTiaoZhanModel)
        {
            GameData.Instance.bossObsCount++;
        }
    }
}
