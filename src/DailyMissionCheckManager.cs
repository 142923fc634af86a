/*
 * Keeps each daily mission type's progress for today in PlayerPrefs. Every read or update first
 * compares the saved date with today's and, when they differ, zeroes all types.
 */
using System;
using UnityEngine;

/// <summary>
/// 每日任务进度：按任务类型累加并保存，日期变化时清零。
/// </summary>
public class DailyMissionCheckManager : MonoSingletonBase<DailyMissionCheckManager>
{
    public void Check(DailyMissionType missionType, int count)
    {
        // Goes through GetProgress, so a new day's reset happens before the count is added.
        PlayerPrefs.SetInt("DailyMission_" + missionType, GetProgress(missionType) + count);
    }

    public int GetProgress(DailyMissionType missionType)
    {
        // The yyyyMMdd format gives an eight-digit number that changes once per local day.
        int today = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
        if (PlayerPrefs.GetInt("DailyMissionDate", 0) != today)
        {
            foreach (DailyMissionType type in Enum.GetValues(typeof(DailyMissionType)))
            {
                PlayerPrefs.SetInt("DailyMission_" + type, 0);
            }
            PlayerPrefs.SetInt("DailyMissionDate", today);
        }
        return PlayerPrefs.GetInt("DailyMission_" + missionType, 0);
    }
}
