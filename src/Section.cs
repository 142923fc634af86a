/*
 * Builds one track section from text layout data. The section ID resolves to road groups and item
 * groups, whose entries are parsed into ItemContentStru records, cached in static tables by ID and
 * gathered into roadInfoList and itemInfoList. InitByID fills these lists at once, then the
 * CreatePrefab coroutine spawns roads and items from the pools over several frames, chaining each
 * road onto the previous one's end point. Recycle later runs RecyclePrefab, which despawns roads,
 * items and leftover children in stages and finally destroys the section object. OnEnable fetches
 * the pools, so they must exist before the section is enabled.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

[ExecuteInEditMode]
public class Section : MonoBehaviour
{
    /// <summary>
    /// Parsed layouts keyed by integer ID and shared by every section, so each layout string is
    /// parsed once; sections copy the section list and clone the group lists before use.
    /// </summary>
    static public Hashtable itemCacheTable = new Hashtable();
    static public Hashtable roadCacheTable = new Hashtable();
    static public Hashtable sectionCacheTable = new Hashtable();
    private SpawnPool itemPool;
    private SpawnPool roadPool;
    public Transform startPosTran;
    public Transform endPosTran;
    /// <summary>
    /// Both coroutines start their loops at these indices and advance them per element; InitByID
    /// resets all four to zero.
    /// </summary>
    private int itemCreateIndex = 0;
    private int roadCreateIndex = 0;
    private int itemRecycleIndex = 0;
    private int roadRecycleIndex = 0;
    /// <summary>
    /// Set for the first section only; DealRoad then moves that section's first EnterRoadCollider
    /// 60 units along world z.
    /// </summary>
    private bool firstSection;

    private RoadBase roadTemp;
    private ItemBase itemTemp;
    private List<Transform> roadList = new List<Transform>();
    private List<Transform> itemList = new List<Transform>();
    /// <summary>
    /// Layout records filled by the Generate methods and consumed by CreatePrefab; roadList and
    /// itemList hold the spawned instances in creation order.
    /// </summary>
    private List<ItemContentStru> roadInfoList = new List<ItemContentStru>();
    private List<ItemContentStru> itemInfoList = new List<ItemContentStru>();

    private void OnEnable()
    {
        itemPool = PoolManager.Pools["ItemPool"];
        roadPool = PoolManager.Pools["RoadPool"];
    }

    /// <summary>
    /// Clears the previous lists before parsing, so a reused Section starts empty. Returns the
    /// section transform, or null when the data names an unknown group type, in which case
    /// CreatePrefab still spawns what was parsed before the error.
    /// </summary>
    public Transform InitByID(string ID, bool isFirstSection = false)
    {
        firstSection = isFirstSection;
        itemList.Clear ();
        roadList.Clear ();
        itemInfoList.Clear ();
        roadInfoList.Clear ();

        Transform sectionRoot = GenerateSectionByID(ID);
        itemCreateIndex = 0;
        roadCreateIndex = 0;
        itemRecycleIndex = 0;
        roadRecycleIndex = 0;
        // Indices are reset after parsing and before the coroutine starts, so spawning begins with
        // the first road.
        StartCoroutine("CreatePrefab");

        return sectionRoot;
    }

    /// <summary>
    /// Searches only direct children and returns the first one whose name matches exactly, or null.
    /// </summary>
    Transform GetChildByName(Transform trans, string name)
    {
        for (int i = 0; i < trans.childCount; i++)
        {
            if (trans.GetChild(i).name == name)
                return trans.GetChild(i);
        }
        return null;
    }

    public void Recycle()
    {
        StartCoroutine("RecyclePrefab");
    }

    IEnumerator CreatePrefab()
    {
        // Roads spawn one per frame, all of them before any item.
        for (int i = roadCreateIndex; i < roadInfoList.Count; i++)
        {
            roadCreateIndex++;
            ItemContentStru itemData = roadInfoList[i];
            Transform roadGO = roadPool.Spawn(itemData.prefabName);
            roadTemp = roadGO.GetComponent<RoadBase>();

            roadGO.parent = itemData.parent;
            roadGO.localPosition = itemData.pos;
            roadGO.localRotation = itemData.rotate;

            ItemOtherInfo.Instance.SetOtherInfoWithEnvironment(roadGO, itemData.otherInfo);
            roadList.Add(roadGO);

            // Sky and space roads are initialised with index 0 and are not registered with
            // CreateSectionManage; every other road takes the manager's running roadIndex, which
            // then advances, and is added to the manager.
            if (roadTemp.roadType == RoadType.SkyRoad || roadTemp.roadType == RoadType.SpaceRoad)
            {
                roadTemp.Init(0);
            } else {
                roadTemp.Init(CreateSectionManage.Instance.roadIndex);
                CreateSectionManage.Instance.roadIndex++;
                CreateSectionManage.Instance.AddRoad(roadTemp);
            }

            // DealRoad reads roadList[i], so it must come after the Add above.
            DealRoad(i);

            yield return new WaitForEndOfFrame();
        }

        for (int i = itemCreateIndex; i < itemInfoList.Count; i++)
        {
            itemCreateIndex++;

            // The item ID maps to a prefab name through ItemData, but the name stored in the
            // layout wins whenever the two differ.
            string prefabName = ItemData.Instance.GetPrefabName(int.Parse(itemInfoList[i].itemId));
            if (prefabName != itemInfoList[i].prefabName)
            {
                prefabName = itemInfoList[i].prefabName;
            }
            Transform newTrans = itemPool.Spawn(prefabName);
            itemTemp = newTrans.GetComponent<ItemBase>();

            newTrans.parent = itemInfoList[i].parent;
            newTrans.localPosition = itemInfoList[i].pos;
            newTrans.localRotation = itemInfoList[i].rotate;
            newTrans.localScale = itemInfoList[i].scale;
            newTrans.gameObject.SetActive(true);

            ItemOtherInfo.Instance.SetOtherInfoOfTrans(newTrans, itemInfoList[i].otherInfo);
            // Init runs before SetData, which receives the numeric item ID.
            itemTemp.Init();
            itemTemp.SetData(int.Parse(itemInfoList[i].itemId));

            itemList.Add(newTrans);
            // A Boss is moved under the CreateSectionManage object and dropped from itemList, so
            // neither recycle loop in RecyclePrefab reaches it.
            if (itemTemp.itemType == ItemType.Boss)
            {
                newTrans.parent = CreateSectionManage.Instance.transform;
                itemList.Remove(newTrans);
            }

            // Items spawn in batches: the loop yields after indices 0, 5, 10 and so on, so the
            // first frame gets one item and each later frame five.
            if (i % 5 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }


    /// <summary>
    /// Places the road at curIndex. The first road sits at the section origin with zero rotation
    /// and supplies startPosTran. Each later road copies the world position and rotation of the
    /// previous road's endPointTran, so the roads chain end to start. The last road supplies
    /// endPosTran.
    /// </summary>
    void DealRoad(int curIndex)
    {
        if(curIndex == 0)
        {
            startPosTran = roadList[0].GetComponent<RoadBase>().startPointTran;
            roadList[0].GetComponent<RoadBase>().isFirstRoad = true;
            if (firstSection)
            {
                Transform enterTran = roadList[0].FindChild("EnterRoadCollider");
                enterTran.position += new Vector3(0, 0, 60);
            }
            roadList[0].localPosition = Vector3.zero;
            roadList[0].localEulerAngles = Vector3.zero;
        } else {
            RoadBase lastRoad = roadList[curIndex - 1].GetComponent<RoadBase>();
            roadList[curIndex].position = lastRoad.endPointTran.position;
            roadList[curIndex].eulerAngles = lastRoad.endPointTran.eulerAngles;
        }

        if (curIndex == roadInfoList.Count - 1)
        {
            endPosTran = roadList[curIndex].GetComponent<RoadBase>().endPointTran;
            roadList[curIndex].GetComponent<RoadBase>().isLastRoad = true;
        }
    }

    /// <summary>
    /// When the first road is a LeftRightTurnRoad, endPosTran is taken from that road rather than
    /// from the last road; like SetPathData, this needs at least one spawned road.
    /// </summary>
    public void SetEndPointTran()
    {
        RoadBase road = roadList[0].GetComponent<RoadBase>();
        if (road.roadType == RoadType.LeftRightTurnRoad)
        {
            endPosTran = road.endPointTran;
        }
    }

    /// <summary>
    /// Initialises the path managers of the first road when it is a turn road: both sides for
    /// LeftRightTurnRoad, one for SingleTurnRoad.
    /// </summary>
    public void SetPathData()
    {
        RoadBase road = roadList[0].GetComponent<RoadBase>();
        if (road.roadType == RoadType.LeftRightTurnRoad)
        {
            LeftRightTurnRoad loopRoad = roadList[0].GetComponent<LeftRightTurnRoad>();
            loopRoad.leftRoadPathManager.Init();
            loopRoad.rightRoadPathManager.Init();
        }
        else if (road.roadType == RoadType.SingleTurnRoad)
        {
            SingleTurnRoad singleRoad = roadList[0].GetComponent<SingleTurnRoad>();
            singleRoad.roadPathManager.Init();
        }
    }

    /// <summary>
    /// Tears the section down over several frames. Roads go one per frame, each returning its first
    /// environment child to the road pool and destroying its EnvironmentGroup. Items go next, one
    /// per frame, after Reset. The last sweep moves the remaining children of the group objects
    /// out, then the lists are cleared and this object is destroyed.
    /// </summary>
    IEnumerator RecyclePrefab()
    {
       for (int i = roadRecycleIndex; i < roadList.Count; i++ )
       {
           roadRecycleIndex++;
           // Roads that are already inactive are not despawned here.
           if (roadList[i].gameObject.activeInHierarchy)
           {
               Transform environmentGroupTran = roadList[i].FindChild("EnvironmentGroup");
               if (environmentGroupTran.childCount > 0)
               {
                   Transform environmentTran = environmentGroupTran.GetChild(0);
                   roadPool.Despawn(environmentTran);
                   // Moved under the pool so that destroying EnvironmentGroup on the next line
                   // does not destroy the pooled environment with it.
                   environmentTran.parent = roadPool.transform;
               }

               GameObject.Destroy(environmentGroupTran.gameObject);
               roadPool.Despawn(roadList[i]);
           }

           yield return new WaitForEndOfFrame();
       }

       for (int i = itemRecycleIndex; i < itemList.Count; i++)
       {
           itemRecycleIndex = i;
           itemList[i].GetComponent<ItemBase>().Reset();
           itemPool.Despawn(itemList[i]);

           yield return new WaitForEndOfFrame();
       }

       int childCount = transform.childCount;
       // Children are always taken from index 0, because moving one away shifts the rest down; j
       // only counts how many remain to move.
       for(int i=0; i<childCount; i++)
       {
           Transform groupTran = transform.GetChild(i);
           int j = groupTran.childCount;
           while (j > 0)
           {
               Transform child = groupTran.GetChild(0);
               // Only active children are despawned, to the road pool if they carry a RoadBase and
               // to the item pool otherwise; every child is then deactivated and moved under the
               // item pool's transform so that the Destroy below does not take it.
               if (child.gameObject.activeInHierarchy)
               {
                   if (child.GetComponent<RoadBase>() != null)
                   {
                       roadPool.Despawn(child);
                   }
                   else
                   {
                       itemPool.Despawn(child);
                   }
               }
               child.gameObject.SetActive(false);
               child.parent = itemPool.transform;
               j--;
           }
       }

       itemList.Clear();
       roadList.Clear();
       itemInfoList.Clear();
       roadInfoList.Clear();

       // Destroying the section also destroys the group objects, which are its children.
       GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Removes the given transform from the item recycle list, so RecyclePrefab's item loop does
    /// not reset or despawn it.
    /// </summary>
    public void RemoveFromItemList(Transform bossTran)
    {
        itemList.Remove(bossTran);
    }

    //Create item group
    private Transform GenerateItemGroupByID(string ID, ItemContentStru groupCon)
    {
        // Each call creates a new unpooled group object, which GenerateSectionByID parents under
        // this section.
        GameObject groupObject = new GameObject();
        groupObject.name = "ItemGruopGO:" + ID;

        List<ItemContentStru> list = null;
        int groupId = int.Parse(ID);

        // A cached entry is used only when it is a non-empty list; otherwise the content is parsed
        // and stored.
        if(itemCacheTable.Contains (groupId) && 
           itemCacheTable[groupId] as List<ItemContentStru> != null &&
           (itemCacheTable[groupId] as List<ItemContentStru>).Count > 0)
        {
            List<ItemContentStru> cacheList = itemCacheTable [groupId] as List<ItemContentStru>;
            // Cloning gives this section its own records, since the loop below overwrites parent
            // on each record.
            list = Section.CloneItemList (cacheList);   
        }
        else
        {
            string strContent = ItemGroupData.Instance.GetContent(groupId);
            list = Section.ExplainContentStr(strContent);
            itemCacheTable.Add (groupId, list);        
        }

        for (int j = 0; j < list.Count; j++)
        {
            ItemContentStru data = list[j];
            data.parent = groupObject.transform;

            itemInfoList.Add(data);
        }

        return groupObject.transform;
    }

    //Create road group
    private Transform GenerateRoadGroupObjectByID(string ID, ItemContentStru groupCon)
    {
        GameObject groupObject = new GameObject();
        groupObject.name = "RoadGroup:" + ID;

        int groupId = int.Parse(ID);
        List<ItemContentStru> list = null;

        // Any existing key is used here, with no check that the list is non-empty.
        if (roadCacheTable.Contains (groupId))
        {
            List<ItemContentStru> cacheList = roadCacheTable [groupId] as List<ItemContentStru>;
            list = Section.CloneItemList (cacheList);
        } 
        else
        {
            string strContent = RoadGroupData.Instance.GetContent(groupId);
            list = Section.ExplainContentStr(strContent);
            roadCacheTable.Add (groupId, list);
        }

        for (int j = 0; j < list.Count; j++)
        {
            ItemContentStru data = list[j];
            data.parent = groupObject.transform;

            roadInfoList.Add(data); 
        }

        return groupObject.transform;
    }

    //Create section.
    private Transform GenerateSectionByID(string ID)
    {
        // int.Parse throws FormatException for a non-numeric ID.
        int sectionId = int.Parse (ID);

        List<ItemContentStru> list;

        gameObject.name = "Section:" + ID;

        if (sectionCacheTable.Contains (sectionId))
        {
            List<ItemContentStru> cacheList = sectionCacheTable [sectionId] as List<ItemContentStru>;
            // A shallow copy suffices, because this method only reads the records and never sets
            // parent.
            list = new List<ItemContentStru> (cacheList);
        } 
        else
        {
            string strContent = SectionData.Instance.GetContent (sectionId);
            list = Section.ExplainContentStr (strContent);
            sectionCacheTable.Add (sectionId, list);
        }

        for (int i = 0; i < list.Count; i++)
        {
            ItemContentStru data = list[i];
            string prefabName = data.prefabName;

            // Each entry names a group as Type:ID, for example RoadGroup:3, and its pos and rotate
            // place that group under the section.
            string[] nameInfo = prefabName.Split(':');
            Transform childTrans = null;
            if (nameInfo[0] == "ItemGruopGO")
            {
                childTrans = GenerateItemGroupByID(nameInfo[1], data);
            }
            else if (nameInfo[0] == "RoadGroup")
            {
                childTrans = GenerateRoadGroupObjectByID(nameInfo[1], data);
            }
            else
            {
                // Any other type stops the section here and returns null, leaving the entries
                // already processed in the info lists.
                Debug.LogError("error Data");
                return null;
            }

            childTrans.parent = transform;
            childTrans.localPosition = data.pos;
            childTrans.localRotation = data.rotate;
        }

        return transform;
    }

    /// <summary>
    /// Copies field by field into new records; pos, rotate and scale are structs and so copied,
    /// while parent still refers to the same Transform.
    /// </summary>
    static public List<ItemContentStru> CloneItemList(List<ItemContentStru> list)
    {
        List<ItemContentStru> newList = new List<ItemContentStru> ();
        for (int i = 0; i < list.Count; i++) 
        {
            ItemContentStru newStru = new ItemContentStru ();
            newStru.itemId = list[i].itemId;
            newStru.prefabName = list[i].prefabName;
            newStru.pos = list[i].pos;
            newStru.rotate = list[i].rotate;
            newStru.scale = list[i].scale;
            newStru.otherInfo = list[i].otherInfo;
            newStru.parent = list[i].parent;

            newList.Add (newStru);
        }

        return newList;
    }

    /// <summary>
    /// Records are separated by '|' and fields by '^', in the order id, prefab name, position,
    /// rotation, optional scale and optional extra info; vector components are separated by '*'.
    /// For example 7^Coin^1*0*2.5^^ gives id 7, prefab Coin, position (1, 0, 2.5), identity
    /// rotation, scale one from the empty fifth field and empty extra info.
    /// </summary>
    static public List<ItemContentStru> ExplainContentStr(string strContent)
    {
        List<ItemContentStru> resultList = new List<ItemContentStru>();

        // Empty content still splits into one empty record, which throws IndexOutOfRangeException
        // at the prefab name field.
        string[] strList = strContent.Split('|');
        for(int i=0; i<strList.Length; i++)
        {
            string[] strItem = strList[i].Split('^');

            ItemContentStru newItem = new ItemContentStru();
            newItem.itemId = strItem[0];
            newItem.prefabName = strItem[1];

            string[] posList = strItem[2].Split('*');
            // The level data writes decimal points whatever the device's culture.
            Vector3 pos = new Vector3(float.Parse(posList[0], CultureInfo.InvariantCulture), float.Parse(posList[1], CultureInfo.InvariantCulture), float.Parse(posList[2], CultureInfo.InvariantCulture));
            newItem.pos = pos;

            Quaternion rot;
            // An empty field or this exact identity text skips parsing; any other spelling of
            // identity goes through float.Parse.
            if (strItem[3] == string.Empty || strItem[3] == "0.0* 0.0* 0.0* 1.0")
            {
                rot = new Quaternion(0, 0, 0, 1);
            }
            else
            {
                string[] rotateList = strItem[3].Split('*');
                // Components are read as x, y, z, w and written to the Quaternion directly,
                // without normalising.
                rot = new Quaternion(float.Parse(rotateList[0], CultureInfo.InvariantCulture), float.Parse(rotateList[1], CultureInfo.InvariantCulture), float.Parse(rotateList[2], CultureInfo.InvariantCulture), float.Parse(rotateList[3], CultureInfo.InvariantCulture));
            }
            newItem.rotate = rot;

            // Rows with four fields get scale one; rows with five or more read the scale field,
            // where an empty field or the exact text for one also gives Vector3.one.
            if(strItem.Length >= 5)
            {
                Vector3 itemScale;
                if (strItem[4] == string.Empty || strItem[4] == "1.0* 1.0* 1.0")
                {
                    itemScale = Vector3.one;
                }
                else
                {
                    string[] scaleInfos = strItem[4].Split('*');
                    itemScale = new Vector3(float.Parse(scaleInfos[0], CultureInfo.InvariantCulture), float.Parse(scaleInfos[1], CultureInfo.InvariantCulture), float.Parse(scaleInfos[2], CultureInfo.InvariantCulture));
                }
                newItem.scale = itemScale;
            } else {
                newItem.scale = new Vector3(1, 1, 1);
            }

            // The sixth field, when present, is kept as raw text and passed to ItemOtherInfo
            // during spawning.
            if(strItem.Length >= 6)
            {
                newItem.otherInfo = strItem[5];
            } else {
                newItem.otherInfo = string.Empty;
            }


            newItem.parent = null;

            resultList.Add(newItem);
        }

        return resultList;
    }

    /// <summary>
    /// Deactivates the spawned items still in itemList, skipping destroyed entries; items removed
    /// from the list, such as a boss, stay visible.
    /// </summary>
    public void HideAllItem()
    {
        for(int i=0; i<itemList.Count; i++)
        {
            if (itemList[i] != null)
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
    }
}

/// <summary>
/// One parsed layout record; parent is set on each record as it is added to a section's info lists.
/// </summary>
public class ItemContentStru
{
    public string itemId;
    public string prefabName;
    public Vector3 pos;
    public Quaternion rotate;
    public Vector3 scale;
    public string otherInfo;
    public Transform parent;
}
