/// <summary>
/// 新手引导的操作提示
/// </summary>
public enum GameGuideType {
	Null,
	Left,
	Right,
	Jump,
	Roll
}
