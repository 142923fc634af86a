/// <summary>
/// 奖励类型：1 到 3 是星级奖励，MiZhang 是额外奖励
/// </summary>
public enum AwardType {
	MiZhang = 4
}
