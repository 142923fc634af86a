/// <summary>
/// 游戏场景的界面管理。
/// </summary>
public class GameUIManager : BoxManagerBase<GameUIManager>
{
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

    /// <summary>
    /// 结算界面按模式区分：无尽模式、挑战模式各有自己的结算界面。
    /// </summary>
    public override string GetBoxName(UIBoxType boxType)
    {
        // The endless-mode check comes first, so if both mode flags are set the endless score box
        // wins. Every other box type uses its enum name as its box name.
        if (boxType == UIBoxType.ScoreBox && GameData.Instance.IsWuJinMode)
        {
            return "WujinScoreBox";
        }
        if (boxType == UIBoxType.ScoreBox && GameData.Instance.isTiaoZhanModel)
        {
            return "TiaoZhanScoreBox";
        }
        return boxType.ToString();
    }
}
