/*
 * Builds the running track from section prefabs, one for each entry in a list of section IDs
 * picked for the current game mode. Init chooses the list and fills Section.itemCacheTable with
 * parsed item groups. It then places the first section and schedules the second. After that,
 * SectionCheck trigger callbacks call CreateNextSection to join each new section onto the previous
 * one's end transform, and RecyclePreSection to drop the oldest. AddRoad and RemoveRoad keep
 * roadTable keyed by road ID, and the lookups read the entry for GameData.Instance.CurRoadIndex to
 * find reborn and fly-down points.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateSectionManage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is usable only after this component has woken.
    /// </summary>
    public static CreateSectionManage Instance;

    /// <summary>
    /// Section IDs in play order; index 0 is the first section and sectionIndex walks the rest.
    /// </summary>
    private List<string> sectionIDList = new List<string>();

    /// <summary>
    /// Live sections, oldest first; CreateSection appends and RecyclePreSection removes from the
    /// front.
    /// </summary>
    private List<Section> sectionList = new List<Section>();

    private int levelID;

    public Transform setionPrefab;

    // 当前创建的ID号
    private int sectionIndex;

    /// <summary>
    ///  测试数据
    /// </summary>
    public bool isTestModel;

    public bool isTestLoop;

    public bool donotUsetMustKill;

    public int testLevel;

    public string[] testSectionIDs;

    /// <summary>
    /// 一段section RoadBase 下标从1开始
    /// </summary>
    [HideInInspector]
    public int roadIndex = 1;

    // 当前的road数据表 int:id RoadBase
    private System.Collections.Hashtable roadTable = new System.Collections.Hashtable();


    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        roadIndex = 1;
        // Cleared so road IDs from an earlier run are not found by GetCurRoad.
        roadTable.Clear();

        // 测试Mode
        if (isTestModel)
        {
            if (testLevel != 0)
            {
                levelID = testLevel;
                sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
            }
            else if (testSectionIDs != null && testSectionIDs.Length > 0)
            {
                // The list is appended to, not replaced, and the test IDs repeat 100 times: three
                // IDs give 300 entries.
                for (int j = 0; j < 100; j++)
                {
                    for (int i = 0; i < testSectionIDs.Length; i++)
                    {
                        sectionIDList.Add(testSectionIDs[i]);
                    }
                }
            }
        }
        else
        {
            if (SingletonBase<PlayerData>.Instance.IsWuJinGameMode())
            {
                // Endless mode reads level 88888; if empty it fills with section 3001 repeated 100
                // times.
                levelID = 88888;
                sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
                if (sectionIDList.Count < 1)
                {
                    Debug.LogError("no ID Exist");
                    levelID = 10000;
                    for (int j = 0; j < 100; j++)
                    {
                        sectionIDList.Add("3001");
                    }
                }
            }
            else if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.TiaoZhan.ToString())
            {
                // Challenge mode takes its level ID from PlayerData.
                levelID = SingletonBase<PlayerData>.Instance.GetTiaoZhanLevel();
                sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
            }
            else
            {
                levelID = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
                sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
                // An empty list for the selected level falls back to level 1.
                if (sectionIDList.Count < 1)
                {
                    Debug.LogError("no ID Exist");
                    levelID = 1;
                    sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
                }
            }
        }

        // Runs before the first section is created, so the cache is filled by the time any section
        // is built.
        PreLoadItemDataToCache();

        // The first section sits at a fixed start of (0,0,-50) with no rotation. The second is
        // created 1.5 seconds later through Invoke, which finds CreateNextSection by its name
        // string, so renaming that method breaks this call.
        Section firstSection = CreateSection(sectionIDList[0], true);
        firstSection.transform.position = new Vector3(0, 0, -50);
        firstSection.transform.eulerAngles = Vector3.zero;
        Invoke("CreateNextSection", 1.5f);
    }

    private Section CreateSection(string ID, bool isFirstSection)
    {
        // Instantiates the prefab under this object, initialises it by ID and appends it to
        // sectionList; the caller positions it.
        Transform sectionTran = Instantiate(setionPrefab);
        sectionTran.parent = transform;
        Section curSection = sectionTran.GetComponent<Section>();
        curSection.InitByID(ID, isFirstSection);

        sectionList.Add(curSection);
        return curSection;
    }

    /// <summary>
    /// 创建下一个Section 生成在 preSection的EndPosition
    /// </summary>
    public void CreateNextSection()
    {
        // Advances through the ID list, and once the end is reached it alternates between the last
        // two IDs. With five IDs, successive calls use indices 1, 2, 3, 4, 3, 4, 3, 4 and so on.
        if (sectionIndex <= sectionIDList.Count - 2)
        {
            sectionIndex = sectionIndex + 1;
        }
        else
        {
            sectionIndex = sectionIDList.Count - 2;
        }
        Section curSection = CreateSection(sectionIDList[sectionIndex], false);
        // The new section was just appended, so Count - 2 is the one before it; the first section
        // from Init ensures there is one.
        Section preSection = sectionList[sectionList.Count - 2];
        // The end point is set before it is read. The new section copies its position and rotation
        // so the track joins without a gap, and SetPathData runs only after the section is placed.
        preSection.SetEndPointTran();
        curSection.transform.position = preSection.endPosTran.position;
        curSection.transform.rotation = preSection.endPosTran.rotation;
        curSection.SetPathData();
    }

    /// <summary>
    ///  回收上一个Section
    /// </summary>
    public void RecyclePreSection()
    {
        //防止第一个和第二个Section一起回收
        if (sectionList.Count < 3)
        {
            return;
        }
        // Removes the oldest section; the early return above keeps at least two sections alive.
        sectionList[0].Recycle();
        sectionList.RemoveAt(0);
    }

    /// <summary>
    /// 加车道
    /// </summary>
    /// <param name="road"></param>
    public void AddRoad(RoadBase road)
    {
        // A road ID already in the table is ignored, so the first RoadBase registered under an ID
        // stays.
        if (roadTable.ContainsKey(road.roadId))
        {
            return;
        }
        roadTable.Add(road.roadId, road);
    }

    /// <summary>
    /// 移出车道 
    /// </summary>
    /// <param name="road"></param>
    public void RemoveRoad(RoadBase road)
    {
        // Removing an unknown road ID does nothing.
        if (roadTable.ContainsKey(road.roadId))
        {
            roadTable.Remove(road.roadId);
        }
    }

    /// <summary>
    /// 获取最近的路点Point
    /// </summary>
    public Transform GetNearestSafeRebornPointTran(Transform playerTran)
    {
        // Hashtable returns null for a missing key, so an unregistered current road index leads to
        // the null return below.
        RoadBase roadBase = (RoadBase)roadTable[GameData.Instance.CurRoadIndex];
        if (roadBase == null)
        {
            return null;
        }
        if (roadBase.roadSafeRebornPointList == null || roadBase.roadSafeRebornPointList.Count <= 0)
        {
            return null;
        }

        // Linear scan for the closest point. Starting at 10000 means that if every point is at
        // least that far away, index 0 is returned.
        float minDis = 10000;
        float curDis = 0;
        int nearestIndex = 0;
        for (int i = 0; i < roadBase.roadSafeRebornPointList.Count; i++)
        {
            curDis = Vector3.Distance(roadBase.roadSafeRebornPointList[i].position, playerTran.position);
            if (curDis < minDis)
            {
                nearestIndex = i;
                minDis = curDis;
            }
        }

        return roadBase.roadSafeRebornPointList[nearestIndex];
    }

    /// <summary>
    /// 基于当前坐标获取，当前车道的坐标
    /// </summary>
    /// <param name="playerPos"></param>
    /// <returns></returns>
    public Vector3 GetCurRoadPlayerPos(Vector3 playerPos)
    {
        // Keeps the player's x and z and takes the height from the current road, putting the
        // player at that road's level.
        Transform roadTran = GetCurRoad().transform;
        return new Vector3(playerPos.x, roadTran.position.y, playerPos.z);
    }

    public RoadBase GetCurRoad()
    {
        // Returns null when no road is registered under the current road index.
        return (RoadBase)roadTable[GameData.Instance.CurRoadIndex];
    }

    public Transform GetNearestFlyDownPointTran(Transform playerTran)
    {
        RoadBase roadBase = GetCurRoad();
        if (roadBase.flyDownPointList == null || roadBase.flyDownPointList.Count <= 0)
        {
            return null;
        }

        // The same nearest-point scan as the reborn lookup, run over the fly-down points.
        float minDis = 10000;
        float curDis = 0;
        int nearestIndex = 0;
        for (int i = 0; i < roadBase.flyDownPointList.Count; i++)
        {
            curDis = Vector3.Distance(roadBase.flyDownPointList[i].position, playerTran.position);
            if (curDis < minDis)
            {
                nearestIndex = i;
                minDis = curDis;
            }
        }

        return roadBase.flyDownPointList[nearestIndex];
    }

    /// <summary>
    /// 初始化就加载大部分Item的Data到缓存，
    /// </summary>
    private void PreLoadItemDataToCache()
    {
        // Section里写死的最大只有9        此处写得够大
        for (int i = 1; i < 100; i++)
        {
            // IDs 1 to 99 are tried, and empty content is skipped. IDs already in the static cache
            // are kept, so repeated Init calls parse each group once.
            if (ItemGroupData.Instance.GetContent(i) != string.Empty && !Section.itemCacheTable.ContainsKey(i))
            {
                string strContent = ItemGroupData.Instance.GetContent(i);
                List<ItemContentStru> listContent = Section.ExplainContentStr(strContent);
                Section.itemCacheTable.Add(i, listContent);
            }
        }
    }

    /// <summary>
    /// 在Boss模式加上2个底板
    /// </summary>
    public void CreatePropSectionInBossModel()
    {
        // Does nothing unless a dead big boss is set.
        if (SingletonBase<BossManager>.Instance.deadBigBoss == null)
        {
            return;
        }
        Transform sectionTran = Instantiate(setionPrefab);
        sectionTran.parent = transform;

        // Placed 35 units along world z from the player's center-lane position, at height 0. This
        // section is not added to sectionList, so RecyclePreSection never removes it.
        Vector3 pos = PlayerTurnController.Instance.GetTargetPos(PlayerController.Instance.transform.position, PlayerController.Instance.GetPlayerDir(), LaneType.Center) + new Vector3(0, 0, 35);
        pos.y = 0;
        sectionTran.position = pos;

        Section curSection = sectionTran.GetComponent<Section>();
        curSection.InitByID("10003", false);

        // Items are hidden only in sections tracked in sectionList, not in the one just created.
        HideAllItem();
    }

    /// <summary>
    /// 隐藏所有物品
    /// </summary>
    private void HideAllItem()
    {
        for (int i = 0; i < sectionList.Count; i++)
        {
            sectionList[i].HideAllItem();
        }
    }
}
