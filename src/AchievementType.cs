/// <summary>
/// 成就类型
/// </summary>
public enum AchievementType {
	CollectCoin_Single,
	CollectScore_Single,
	CollectScore_Total,
	KillSmallStrange_Count_Total,
	KillBoss_Count_Total,
	UseItem_Count_Total,
	LevelStart_Count_Tota,
	ThreeStarLevel_Count_Total,
	/// <summary>
	/// Stored as the best count reached, like the _Single types, rather than summed.
	/// </summary>
	LevelClean_Total,
	Victory_Count_Total
}
