/*
 * A scene singleton that turns item events into sounds and statistics. PlaySound looks up an
 * item's sound name and plays it. CalculateItemCount adds to the per-type counter in GameData when
 * an obstacle or enemy is knocked away. DailyMissionCheck counts collected power-ups. Enemy kills
 * and power-up pickups each also report one unit to the daily-mission checker, with kills split
 * into small and big enemies.
 */
using UnityEngine;

public class ItemHelpManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake wins; ObstacleBase reads it without a null check.
    /// </summary>
    public static ItemHelpManager Instance;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(int itemId) {
        string soundName = ItemData.Instance.GetSoundName(itemId);
        // Items with a null or empty sound name play nothing.
        if (string.IsNullOrEmpty(soundName)) return;
        AudioManger.Instance.PlaySoundByName(soundName);
    }

    #region 计算统计参数
    /// <summary>
    /// Called from ObstacleBase.BeAttackedAnimation for each obstacle knocked away; types not
    /// listed fall through with no effect.
    /// </summary>
    public void CalculateItemCount(ItemType itemType) {
        switch (itemType) {
            case ItemType.LittleObstacle:
                GameData.Instance.KillLittleCount++;
                break;
            case ItemType.JumpObstacle:
                GameData.Instance.JumpObstacleCount++;
                break;
            case ItemType.RollObstacle:
                GameData.Instance.RollObstacleCount++;
                break;
            case ItemType.RollAndJump:
                GameData.Instance.XiahuaRollAndJumpCount++;
                break;
            case ItemType.TruckObstacle:
                GameData.Instance.TuoBusObstacleCount++;
                break;
            case ItemType.RollStone:
                GameData.Instance.DodgeRollStoneCount++;
                break;
            case ItemType.PortraitStone:
                GameData.Instance.DodgePortraitstoneCount++;
                break;
            // Parked and moving cars share one counter.
            case ItemType.CarObstacle:
            case ItemType.MovingCar:
                GameData.Instance.JumpCarCount++;
                break;
            // These three enemies each add one to KillSmallEnemy; the four after them add to
            // KillBigEnemy.
            case ItemType.HaMaJing:
                GameData.Instance.KillHaMa++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillSmallEnemy, 1);
                break;
            case ItemType.BianFuJing:
                GameData.Instance.KillBianFu++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillSmallEnemy, 1);
                break;
            case ItemType.HeiChiHei:
                GameData.Instance.KillHeichihei++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillSmallEnemy, 1);
                break;
            case ItemType.WuGongJing:
                GameData.Instance.KillWugong++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            case ItemType.EYuJing:
                GameData.Instance.KillEyu++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            case ItemType.ZhiZhuJing:
                GameData.Instance.KillZhizhu++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
            case ItemType.MeiNvGuai:
                GameData.Instance.KillMeiNv++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.KillBigEnemy, 1);
                break;
        }
    }
    #endregion

    /// <summary>
    /// Only the eight power-up types below count; anything else, including obstacles, is ignored.
    /// </summary>
    public void DailyMissionCheck(ItemType itemType) {
        switch (itemType) {
            case ItemType.MultiplyCoin:
            case ItemType.MultiplyScore:
            case ItemType.Magnet:
            case ItemType.ProtectShield:
            case ItemType.Aircraft:
            case ItemType.SuperPower:
            case ItemType.AddHpItem:
            case ItemType.AttackBossItem:
                GameData.Instance.collectPropCount++;
                DailyMissionCheckManager.Instance.Check(DailyMissionType.GetPro, 1);
                break;
        }
    }
}
