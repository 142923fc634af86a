/*
 * Keeps one saved progress number per achievement type in PlayerPrefs, under "Achievement_" plus
 * the type name.
 */
using UnityEngine;

/// <summary>
/// 成就进度：单局成就和通关关卡记录最高值，其余累加，保存在 PlayerPrefs。
/// </summary>
public class AchievementCheckManager : MonoSingletonBase<AchievementCheckManager>
{
    public void Check(AchievementType achievementType, int count)
    {
        string key = "Achievement_" + achievementType;
        int progress = PlayerPrefs.GetInt(key, 0);
        // Types ending in _Single and LevelClean_Total keep the best value: stored 50 with count
        // 30 stays 50, while other types add up to 80.
        if (achievementType.ToString().EndsWith("_Single") || achievementType == AchievementType.LevelClean_Total)
        {
            progress = Mathf.Max(progress, count);
        }
        else
        {
            progress += count;
        }
        PlayerPrefs.SetInt(key, progress);
    }
}
