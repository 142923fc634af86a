/// <summary>
/// 礼包统计事件
/// </summary>
public enum GiftEventType {
	Show,
	Click,
	Pay,
	Auto,
	Activate
}
