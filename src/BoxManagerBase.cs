/*
 * Loads each UI box once from Resources/Prefabs/UI, caches it by name, and tracks shown boxes as a
 * stack whose top is curBoxType. Show moves a box to the top, Hide exposes the one below, and
 * Escape calls Back on the top box.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理的基类：界面第一次显示时从 Resources/Prefabs/UI/界面名 加载到本物体下并初始化一次，
/// curBoxType 为最上层的界面。
/// </summary>
public class BoxManagerBase<T> : MonoSingletonBase<T> where T : MonoBehaviour
{
    public UIBoxType curBoxType;

    /// <summary>
    /// Keyed by GetBoxName's result, so a subclass that renames types also changes the cache keys.
    /// </summary>
    private Dictionary<string, UIBoxBase> boxDic = new Dictionary<string, UIBoxBase>();
    private List<UIBoxType> showBoxList = new List<UIBoxType>();

    /// <summary>
    /// 返回键（安卓的返回键即 Escape）交给最上层的界面。
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LoadBox(GetBoxName(curBoxType)).Back();
        }
    }

    public void Show(UIBoxType boxType)
    {
        UIBoxBase box = LoadBox(GetBoxName(boxType));
        // Removing before adding keeps one entry per type: showing A, B, then A again leaves B, A.
        showBoxList.Remove(boxType);
        showBoxList.Add(boxType);
        curBoxType = boxType;
        box.Show();
    }

    /// <summary>
    /// 界面自己的 Hide 已关闭界面物体，这里只移出显示列表。
    /// </summary>
    public void Hide(UIBoxType boxType)
    {
        showBoxList.Remove(boxType);
        // When the last box is hidden, curBoxType keeps its old value, so Escape still goes to
        // that box.
        if (showBoxList.Count > 0)
        {
            curBoxType = showBoxList[showBoxList.Count - 1];
        }
    }

    public virtual string GetBoxName(UIBoxType boxType)
    {
        return boxType.ToString();
    }

    protected UIBoxBase LoadBox(string boxName)
    {
        UIBoxBase box;
        if (!boxDic.TryGetValue(boxName, out box))
        {
            GameObject boxObj = Instantiate(Resources.Load<GameObject>("Prefabs/UI/" + boxName), transform);
            boxObj.name = boxName;
            box = boxObj.GetComponent<UIBoxBase>();
            boxDic.Add(boxName, box);
            box.Init();
            boxObj.SetActive(false);
        }
        return box;
    }
}
