using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 天空路段：飞行时在玩家上空一段接一段地创建
/// </summary>
public class CreateSkySectionManage : MonoBehaviour
{
    public static CreateSkySectionManage Instance;

    public Transform setionPrefab;

    /// <summary>
    /// The sky sections are the section list of this level, used in turn and repeated.
    /// </summary>
    public int levelID = 66666;

    /// <summary>
    /// 飞行高度
    /// </summary>
    public float skyHeight = 8f;

    private List<string> sectionIDList = new List<string>();

    private List<Section> sectionList = new List<Section>();

    private int sectionIndex;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        sectionIndex = 0;
        sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
    }

    /// <summary>
    /// The first sky section starts just ahead of the player at sky height; each next one at the
    /// end of the one before.
    /// </summary>
    public void CreateNextSection()
    {
        Transform sectionTran = Instantiate(setionPrefab);
        sectionTran.parent = transform;
        Section curSection = sectionTran.GetComponent<Section>();
        curSection.InitByID(sectionIDList[sectionIndex % sectionIDList.Count], false);
        sectionIndex++;

        if (sectionList.Count == 0)
        {
            Transform playerTran = PlayerController.Instance.transform;
            Vector3 playerDir = PlayerController.Instance.GetPlayerDir();
            Vector3 pos = PlayerTurnController.Instance.GetTargetPos(playerTran.position, playerDir, LaneType.Center) + playerDir * 5;
            pos.y = skyHeight;
            sectionTran.position = pos;
            sectionTran.forward = playerDir;
        }
        else
        {
            Section preSection = sectionList[sectionList.Count - 1];
            sectionTran.position = preSection.endPosTran.position;
            sectionTran.rotation = preSection.endPosTran.rotation;
        }
        sectionList.Add(curSection);
    }

    /// <summary>
    /// 回收最早的天空路段
    /// </summary>
    public void RecyclePreSection()
    {
        if (sectionList.Count < 2)
        {
            return;
        }
        sectionList[0].Recycle();
        sectionList.RemoveAt(0);
    }

    /// <summary>
    /// 飞行结束时全部回收
    /// </summary>
    public void RecycleAllSection()
    {
        foreach (Section section in sectionList)
        {
            section.Recycle();
        }
        sectionList.Clear();
    }
}
