/// <summary>
/// 每日任务类型
/// </summary>
public enum DailyMissionType {
	/// <summary>
	/// Member names form the PlayerPrefs keys and the panel's child object names.
	/// </summary>
	GetCoin,
	GetScore,
	GetPro,
	KillSmallEnemy,
	KillBigEnemy,
	KillBoss,
	LevelFinish,
	WuJinFinish,
	UpgradeCharacter,
	UpgradePet
}
