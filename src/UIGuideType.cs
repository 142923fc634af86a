/// <summary>
/// 界面引导
/// </summary>
public enum UIGuideType {
	NewPlayerGuide,
	GameRebornGuide,
	LevelInfoGuide,
	PetDetailUpgradeGuide
}
