/// <summary>
/// 车道
/// </summary>
public enum LaneType {
	Left,
	Center,
	Right
}
