using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 转弯路的路径：子物体按顺序是中间车道的路点，最后一个是终点
/// </summary>
public class RoadPathManager : MonoBehaviour
{
    [HideInInspector]
    public List<Vector3> pathPointList = new List<Vector3>();

    [HideInInspector]
    public Transform endPointTran;

    /// <summary>
    /// Called after the section is placed, so the points are kept in world space.
    /// </summary>
    public void Init()
    {
        pathPointList.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            pathPointList.Add(transform.GetChild(i).position);
        }
        endPointTran = transform.GetChild(transform.childCount - 1);
    }
}
