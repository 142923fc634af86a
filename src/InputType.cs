/// <summary>
/// 玩家输入
/// </summary>
public enum InputType {
	Null,
	Left,
	Right,
	Up,
	Down,
	Click
}
