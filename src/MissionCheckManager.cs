/*
 * Tracks the three level missions of a treasure-hunt run frame by frame. Init must run before a
 * run to load the targets. Update compares each open mission with a GameData counter read by
 * reflection and drops the mission once it is met. IsMissionOpen lets other code ask which
 * counters still matter.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 寻宝模式的关卡任务。Init 从关卡表读取所选关卡的任务（列 Mission1..Mission3，格式 计数名=目标=文本，
/// 计数名为 GameData 的计数成员）和关卡长度（列 LevelLength）。跑动中每完成一个任务加一颗星并提示，
/// 跑到关卡长度即胜利。
/// </summary>
public class MissionCheckManager : MonoSingletonBase<MissionCheckManager>
{
    private List<string[]> missionList = new List<string[]>();
    private float levelLength;

    public void Init()
    {
        missionList.Clear();
        levelLength = 0;
        // Other modes keep levelLength at 0, which makes Update return at once.
        if (SingletonBase<PlayerData>.Instance.GetGameMode() != PlayerData.GameMode.XunBao.ToString())
        {
            return;
        }
        int level = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        levelLength = float.Parse(LevelData.Instance.GetProperty("LevelLength", level), System.Globalization.CultureInfo.InvariantCulture);
        for (int i = 1; i <= 3; i++)
        {
            missionList.Add(LevelData.Instance.GetProperty("Mission" + i, level).Split('='));
        }
    }

    void Update()
    {
        GameData gameData = MonoSingletonBase<GameData>.Instance;
        if (levelLength <= 0 || !gameData.isStartRun || gameData.IsPause || gameData.IsDead || gameData.isWin)
        {
            return;
        }
        for (int i = 0; i < missionList.Count; i++)
        {
            // Example: "CollectCoin=100=…" completes on the first frame CollectCoin reaches 100.
            // After RemoveAt, i-- keeps the next mission from being skipped.
            if (GetCount(gameData, missionList[i][0]) >= float.Parse(missionList[i][1], System.Globalization.CultureInfo.InvariantCulture))
            {
                MissionState.Instance.AddStar();
                ShowMission.Instance.SetMissionText(missionList[i][2]);
                ShowMission.Instance.Init();
                ShowMission.Instance.Show();
                missionList.RemoveAt(i);
                i--;
            }
        }
        if (gameData.RunDistance >= levelLength)
        {
            // Win sets isWin, so the early return stops this check on later frames.
            MissionState.Instance.Win();
        }
    }

    /// <summary>
    /// 计数名为 countName 的任务是否还没完成
    /// </summary>
    public bool IsMissionOpen(string countName)
    {
        // A null or completed count name matches nothing, since Split never yields null entries.
        return missionList.Exists(mission => mission[0] == countName);
    }

    /// <summary>
    /// 按名称读取 GameData 的计数（字段或属性）
    /// </summary>
    private float GetCount(GameData gameData, string countName)
    {
        System.Reflection.FieldInfo field = typeof(GameData).GetField(countName);
        // Fields are tried before properties, and Convert.ToSingle accepts int or float counters
        // alike.
        object count = field != null ? field.GetValue(gameData) : typeof(GameData).GetProperty(countName).GetValue(gameData, null);
        return Convert.ToSingle(count);
    }
}
