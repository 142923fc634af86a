/// <summary>
/// 预判回到UI场景时是否会自动弹出某礼包：礼包在支付表中为激活状态即会弹出。
/// </summary>
public class AutoGiftChecker
{
    /// <summary>
    /// True when the pay table marks this gift active; nothing else is checked.
    /// </summary>
    public static bool ForeseeAutoGiftCheck(PayType payType)
    {
        return PayJsonData.Instance.GetIsActivedState(payType);
    }
}
