/// <summary>
/// 支付版本
/// </summary>
public enum PayVersionItemType {
	WangYi,
	LiBaoHei,
	ShenHe,
	GuangDian,
	ChangWan
}
