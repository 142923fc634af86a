/*
 * Writes each daily mission's current count into the text of the child named after its type; a
 * child named otherwise makes Enum.Parse throw.
 */
using System;
using UnityEngine;

/// <summary>
/// 每日任务面板：子物体按 DailyMissionType 命名，其文本显示该任务今天的进度。
/// </summary>
public class DailyMissionControllor : MonoSingletonBase<DailyMissionControllor>
{
    public void SetData()
    {
        foreach (Transform child in transform)
        {
            DailyMissionType missionType = (DailyMissionType)Enum.Parse(typeof(DailyMissionType), child.name);
            child.GetComponent<EasyFontTextMesh>().text = MonoSingletonBase<DailyMissionCheckManager>.Instance.GetProgress(missionType).ToString();
        }
    }
}
