using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏场景的界面管理。界面第一次显示时从 Resources/Prefabs/UI/界面名 加载到本物体下并初始化一次，
/// curBoxType 为最上层的界面。
/// </summary>
public class GameUIManager : MonoSingletonBase<GameUIManager>
{
    public UIBoxType curBoxType;

    private Dictionary<string, UIBoxBase> boxDic = new Dictionary<string, UIBoxBase>();
    private List<UIBoxType> showBoxList = new List<UIBoxType>();

    public void Init()
    {
        // 这些界面在显示之前就通过各自的 Instance 调用，所以先加载
        LoadBox("GiftBox");
        LoadBox("OneKeyFullLevelBox");
        LoadBox("CharacterDetailBox");
        LoadBox("GameRewardBox");
        LoadBox("LevelGiftBox");
        LoadBox("GameGuideBox");
        Show(UIBoxType.GamePlayerUI);
    }

    public void Show(UIBoxType boxType)
    {
        UIBoxBase box = LoadBox(GetBoxName(boxType));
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
        if (showBoxList.Count > 0)
        {
            curBoxType = showBoxList[showBoxList.Count - 1];
        }
    }

    /// <summary>
    /// 结算界面按模式区分：无尽模式、挑战模式各有自己的结算界面。
    /// </summary>
    private string GetBoxName(UIBoxType boxType)
    {
        if (boxType == UIBoxType.ScoreBox && SingletonBase<PlayerData>.Instance.IsWuJinGameMode())
        {
            return "WujinScoreBox";
        }
        if (boxType == UIBoxType.ScoreBox && SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.TiaoZhan.ToString())
        {
            return "TiaoZhanScoreBox";
        }
        return boxType.ToString();
    }

    private UIBoxBase LoadBox(string boxName)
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
