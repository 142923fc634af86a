/// <summary>
/// 关卡数据
/// </summary>
public class LevelData : IData {

	private static LevelData instance;

	private LevelData() {
		InitData("Data/LevelData");
	}

	/// <summary>
	/// Created and loaded on first access, then reused for every later call.
	/// </summary>
	public static LevelData Instance {
		get {
			if (instance == null) {
				instance = new LevelData();
			}
			return instance;
		}
	}

	/// <summary>
	/// 背景音乐名
	/// </summary>
	public string GetBgMusic(int level) {
		return GetProperty("BgMusic", level);
	}

	/// <summary>
	/// 每次进入消耗的体力
	/// </summary>
	public int GetExpendPower(int level) {
		// int.Parse needs a number in the cell, so a level with no row or an empty ExpendPower
		// cell throws instead of returning zero.
		return int.Parse(GetProperty("ExpendPower", level));
	}

	public bool GetIsShowABGift(int level) {
		// bool.Parse accepts "True" or "False" in any letter case, so the cell must hold one of
		// them.
		return bool.Parse(GetProperty("IsShowABGift", level));
	}

	public bool GetIsShowEndLevelGift(int level) {
		return bool.Parse(GetProperty("IsShowEndLevelGfit", level));
	}

	public bool GetIsShowFreeLevelGift(int level) {
		return bool.Parse(GetProperty("IsShowFreeLevelGift", level));
	}

	public bool GetIsShowLevelGift(int level) {
		return bool.Parse(GetProperty("IsShowLevelGift", level));
	}

	/// <summary>
	/// 第 starIndex 颗星的奖励：记录用 | 分隔，字段用 = 分隔（序号=物品类型=图标=数量）
	/// </summary>
	public string GetLevelAwardStarStr(int starIndex, int level) {
		// The column name is built from the index: starIndex 2 reads LevelAwardStarStr2.
		return GetProperty("LevelAwardStarStr" + starIndex, level);
	}
}
