/// <summary>
/// 编辑器里的预设类型
/// </summary>
public enum EditItemType {
	Prop,
	Obstacle,
	Monster,
	Boss
}
