using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 路的基类：起点终点、重生点和落地点
/// </summary>
public class RoadBase : MonoBehaviour
{
    [HideInInspector]
    public int roadId;

    public RoadType roadType;

    [HideInInspector]
    public bool isFirstRoad;

    [HideInInspector]
    public bool isLastRoad;

    public Transform startPointTran;

    public Transform endPointTran;

    /// <summary>
    /// 安全重生点
    /// </summary>
    public List<Transform> roadSafeRebornPointList;

    /// <summary>
    /// 飞行结束落地点
    /// </summary>
    public List<Transform> flyDownPointList;

    /// <summary>
    /// A pooled road is reused, so the first and last flags are cleared before Section sets them.
    /// </summary>
    public virtual void Init(int index)
    {
        roadId = index;
        isFirstRoad = false;
        isLastRoad = false;
    }
}
