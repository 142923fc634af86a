/// <summary>
/// 界面框
/// </summary>
public enum UIBoxType {
	MainInterface,
	LevelSelectBox,
	LevelInfoBox,
	CharacterSelectBox,
	CharacterDetailBox,
	PetBox,
	GiftBox,
	/// <summary>
	/// UIManager.Start also shows this box when the starting box is MainInterface and the gift
	/// check passes.
	/// </summary>
	DiscountGiftBox,
	CommonGift,
	PetGiftBox,
	OneKeyFullLevelBox,
	OneKeyFullPetLevelBox,
	GamePlayerUI,
	GamePauseBox,
	GameResumeBox,
	GameRebornBox,
	GameRewardBox,
	ScoreBox
}
