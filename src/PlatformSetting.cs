/// <summary>
/// 平台设置：支付版本和活动开关
/// </summary>
public class PlatformSetting : SingletonBase<PlatformSetting> {

	/// <summary>
	/// Defaults to WangYi, which PayUIConfigurator treats as a version that shows no cancel button.
	/// </summary>
	public PayVersionItemType PayVersionType = PayVersionItemType.WangYi;

	public bool IsOpenCommonGiftType = false;

	public bool isOpenGamePlayingActivity = false;

	public bool isOpenLuckyNumbersActivity = false;
}
