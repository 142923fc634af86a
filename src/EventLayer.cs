/// <summary>
/// 可点击的层
/// </summary>
public enum EventLayer {
	Nothing,
	UI,
	FirstDialog
}
