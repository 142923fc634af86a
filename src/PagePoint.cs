/*
 * Shows a row of page dots centred on this object, one per page, with only the current page's dot
 * showing its Select child. Init with isCreate true must run before any paging, because SetPage
 * walks pointList. PrePage and NextPage wrap around at either end.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 页码点：每页一个点（pointPrefab 的复制），当前页的点显示其子物体 Select。翻页首尾循环。
/// </summary>
public class PagePoint : MonoBehaviour
{
    public GameObject pointPrefab;
    public float pointSpace = 30f;

    private List<GameObject> pointList;
    private int pageCount;
    private int curPage;

    /// <summary>
    /// isCreate 为 true 时创建页码点（界面初始化时一次）
    /// </summary>
    public void Init(int pageCount, int curPage, bool isCreate)
    {
        this.pageCount = pageCount;
        if (isCreate)
        {
            pointList = new List<GameObject>();
            for (int i = 0; i < pageCount; i++)
            {
                GameObject point = Instantiate(pointPrefab, transform);
                // Dots are spaced pointSpace apart and centred on zero. With 3 pages and a spacing
                // of 30, i = 0, 1, 2 gives x = -30, 0, 30.
                point.transform.localPosition = new Vector3((i - (pageCount - 1) * 0.5f) * pointSpace, 0, 0);
                point.SetActive(true);
                pointList.Add(point);
            }
        }
        SetPage(curPage);
    }

    public void PrePage()
    {
        // From page 0 this goes to the last page. NextPage goes from the last page back to 0.
        SetPage(curPage > 0 ? curPage - 1 : pageCount - 1);
    }

    public void NextPage()
    {
        SetPage(curPage < pageCount - 1 ? curPage + 1 : 0);
    }

    private void SetPage(int page)
    {
        curPage = page;
        for (int i = 0; i < pointList.Count; i++)
        {
            pointList[i].transform.FindChild("Select").gameObject.SetActive(i == curPage);
        }
    }
}
