/*
 * Marks items that still count toward an open mission. Check maps an item to a GameData counter
 * name and, when MissionCheckManager reports that mission open, spawns an ArrowEffect from
 * ItemPool that follows the item. Recycle despawns such an arrow back into the same pool. The
 * instance is a plain, lazily created object, not a scene component.
 */
using UnityEngine;

/// <summary>
/// 任务提示：跑者前方出现关卡未完成任务所计的物品时，在它上方显示跟随的箭头（ArrowEffect），并回收箭头
/// </summary>
public class MissionPromptCheckManager
{
    private static MissionPromptCheckManager instance;

    public static MissionPromptCheckManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MissionPromptCheckManager();
            }
            return instance;
        }
    }

    public void Check(ItemBase item)
    {
        if (MonoSingletonBase<MissionCheckManager>.Instance.IsMissionOpen(GetCountName(item)))
        {
            Transform arrow = PathologicalGames.PoolManager.Pools["ItemPool"].Spawn("ArrowEffect");
            arrow.GetComponent<ArrowEffect>().FollowTarget(item.transform, Vector3.up * 3);
        }
    }

    /// <summary>
    /// 物品所计的任务计数名（GameData 的计数成员）：金币、分数或打败的怪；不计任务的为 null
    /// </summary>
    private string GetCountName(ItemBase item)
    {
        PropBase prop = item as PropBase;
        if (prop != null)
        {
            // A prop that adds both coins and score counts as a coin item.
            return prop.addCoin > 0 ? "CollectCoin" : prop.addScore > 0 ? "ScoreCount" : null;
        }
        switch (item.itemType)
        {
            case ItemType.LittleObstacle: return "KillLittleCount";
            case ItemType.HaMaJing: return "KillHaMa";
            case ItemType.BianFuJing: return "KillBianFu";
            case ItemType.HeiChiHei: return "KillHeichihei";
            case ItemType.WuGongJing: return "KillWugong";
            case ItemType.EYuJing: return "KillEyu";
            case ItemType.ZhiZhuJing: return "KillZhizhu";
            case ItemType.MeiNvGuai: return "KillMeiNv";
        }
        // Any other item type gets null, which IsMissionOpen never matches, so no arrow appears.
        return null;
    }

    public void Recycle(Transform arrow)
    {
        PathologicalGames.PoolManager.Pools["ItemPool"].Despawn(arrow);
    }
}
