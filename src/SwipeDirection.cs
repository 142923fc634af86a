namespace AllEnum {

	/// <summary>
	/// 滑动方向（PlayerInputControllor 引用此命名空间）
	/// </summary>
	public enum SwipeDirection {
		Left,
		Right,
		Up,
		Down
	}
}
