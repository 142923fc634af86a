/// <summary>
/// UI场景的界面管理。场景开始时打开 GlobalConst.ShowBoxType 指定的界面。
/// </summary>
public class UIManager : BoxManagerBase<UIManager>
{
    void Start()
    {
        // 这些界面在显示之前就通过各自的 Instance 调用，所以先加载
        LoadBox("GiftBox");
        LoadBox("OneKeyFullLevelBox");
        LoadBox("OneKeyFullPetLevelBox");
        LoadBox("GameGuideBox");
        Show(GlobalConst.ShowBoxType);
        // 特惠礼包在主界面上自动弹出
        if (GlobalConst.ShowBoxType == UIBoxType.MainInterface && AutoGiftChecker.ForeseeAutoGiftCheck(PayType.DiscountGift))
        {
            // This is shown only after MainInterface itself, and only when ForeseeAutoGiftCheck
            // passes for DiscountGift.
            Show(UIBoxType.DiscountGiftBox);
        }
    }
}
