using UnityEngine;

/// <summary>
/// 统计事件. The analytics service is not part of this build, so each event is only logged.
/// </summary>
public class CollectInfoEvent
{
    public enum EventType
    {
        Aircraft_Buy,
        DoubleCoin_Buy,
        DoubleScore_Buy,
        Gift_CoinGift,
        Gift_Discount,
        Gift_JewelGift,
        Gift_OneKeyFullLevel,
        Gift_OneKeyFullPet,
        Gift_Pet,
        Gift_Reborn,
        Gift_StrengthGift,
        Level_,
        Magnet_Buy,
        Pay,
        Pay_Fail,
        Pay_Success,
        Pet_WakeUp,
        Player_Upgrade,
        Player_WakeUp,
        ProtectShield_Buy,
        SuperPower_Buy
    }

    public static void StartLevel(int level)
    {
        Debug.Log("StartLevel " + level);
    }

    public static void FinishLevel(int level)
    {
        Debug.Log("FinishLevel " + level);
    }

    public static void FailLevel(int level)
    {
        Debug.Log("FailLevel " + level);
    }

    public static void PayEvent(double cash, double coin, int source)
    {
        Debug.Log("PayEvent " + cash + " " + coin + " " + source);
    }

    /// <summary>
    /// Values are key, value pairs.
    /// </summary>
    public static void SendEvent(EventType eventType, params string[] values)
    {
        Debug.Log("SendEvent " + eventType + " " + string.Join(",", values));
    }

    /// <summary>
    /// The count is added to the event name, e.g. Level_ and 3 log as Level_3.
    /// </summary>
    public static void SendEventWithCount(EventType eventType, string count, params string[] values)
    {
        Debug.Log("SendEvent " + eventType + count + " " + string.Join(",", values));
    }

    public static void SendGiftEvent(EventType eventType, GiftEventType giftEventType)
    {
        Debug.Log("SendGiftEvent " + eventType + " " + giftEventType);
    }
}
