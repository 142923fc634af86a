using UnityEngine;
using PathologicalGames;

/// <summary>
/// 关卡数据里每个物品和路的附加信息
/// </summary>
public class ItemOtherInfo : SingletonBase<ItemOtherInfo>
{
    /// <summary>
    /// The extra info of an item lists its children to show or hide, as "Name=1;Name=0".
    /// </summary>
    public void SetOtherInfoOfTrans(Transform itemTrans, string otherInfo)
    {
        if (otherInfo == string.Empty)
        {
            return;
        }
        string[] infoList = otherInfo.Split(';');
        for (int i = 0; i < infoList.Length; i++)
        {
            string[] info = infoList[i].Split('=');
            itemTrans.FindChild(info[0]).gameObject.SetActive(info[1] == "1");
        }
    }

    /// <summary>
    /// A road keeps its scenery under an EnvironmentGroup child, which Section destroys on recycle,
    /// so it is made again here; the extra info names the scenery prefab of the road pool.
    /// </summary>
    public void SetOtherInfoWithEnvironment(Transform roadTrans, string otherInfo)
    {
        Transform groupTran = roadTrans.FindChild("EnvironmentGroup");
        if (groupTran == null)
        {
            GameObject groupObject = new GameObject();
            groupObject.name = "EnvironmentGroup";
            groupTran = groupObject.transform;
            groupTran.parent = roadTrans;
            groupTran.localPosition = Vector3.zero;
            groupTran.localRotation = Quaternion.identity;
        }
        if (otherInfo == string.Empty)
        {
            return;
        }
        Transform environmentTran = PoolManager.Pools["RoadPool"].Spawn(otherInfo);
        environmentTran.parent = groupTran;
        environmentTran.localPosition = Vector3.zero;
        environmentTran.localRotation = Quaternion.identity;
    }
}
