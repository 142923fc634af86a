/*
 * Lets the player pass the obstacle by rolling. In the Roll state a collision does nothing except
 * count a dodged roll-and-jump obstacle; other states get the base handling. Reset also re-centres
 * every child.
 */
using UnityEngine;

public class RollObstacle : ObstacleBase
{
    public override void GetItem()
    {
        // 滑铲
        if (GameData.Instance.CurPlayerState == PlayerState.Roll)
        {
            // 滑铲躲障碍
            if (itemType == ItemType.RollAndJump)
            {
                GameData.Instance.XiahuaRollAndJumpCount++;
            }
            return;
        }
        base.GetItem();
        
    }

    public override void Reset()
    {
        base.Reset();
        for (int i = 0, count = transform.childCount; i < count; i++) {
            transform.GetChild(i).localPosition = Vector3.zero;
        }
    }
}
