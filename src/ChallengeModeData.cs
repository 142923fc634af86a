/// <summary>
/// 挑战模式数据，ID 为挑战关卡
/// </summary>
public class ChallengeModeData : IData {

	private static ChallengeModeData instance;

	/// <summary>
	/// Reads its rows from the Data/ChallengeModeData table once, when Instance is first used.
	/// </summary>
	private ChallengeModeData() {
		InitData("Data/ChallengeModeData");
	}

	public static ChallengeModeData Instance {
		get {
			if (instance == null) {
				instance = new ChallengeModeData();
			}
			return instance;
		}
	}

	/// <summary>
	/// 挑战关卡的 BOSS 图标
	/// </summary>
	public string GetIconNameByLevel(int level) {
		// The level number is used directly as the row id.
		return GetProperty("IconName", level);
	}
}
