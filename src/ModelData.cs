/// <summary>
/// 角色数据，ID 为 类型*100+等级，每个类型从 1 级到满级各一行
/// </summary>
public class ModelData : IData {

	private static ModelData instance;

	private ModelData() {
		InitData("Data/ModelData");
	}

	/// <summary>
	/// Loaded on first access and shared afterwards.
	/// </summary>
	public static ModelData Instance {
		get {
			if (instance == null) {
				instance = new ModelData();
			}
			return instance;
		}
	}

	/// <summary>
	/// 每个角色类型一个ID：玩家已召唤的用玩家的ID，否则为 0 级（类型*100）
	/// </summary>
	public int[] GetAllModelIds() {
		// Type order follows the table, and ownership comes from PlayerData.GetModelState. For
		// example, owning only 203 with types 1 and 2 in the table gives {100, 203}.
		return GetIdOfEachType(SingletonBase<PlayerData>.Instance.GetModelState());
	}

	/// <summary>
	/// 表的行数
	/// </summary>
	public int GetDataRow() {
		// Counts rows, not types: three types of five levels each give 15.
		return idList.Count;
	}

	public string GetName(int id) {
		return GetProperty("Name", id);
	}

	public string GetDesc(int id) {
		return GetProperty("Desc", id);
	}

	public string GetPrefabName(int id) {
		return GetProperty("PrefabName", id);
	}

	public string GetPlayerIcon(int id) {
		return GetProperty("PlayerIcon", id);
	}

	/// <summary>
	/// 展示音效名的前缀（加 "Show"）
	/// </summary>
	public string GetAudioName(int id) {
		return GetProperty("AudioName", id);
	}

	public int GetHP(int id) {
		// int.Parse needs the cell, yet a 0-level ID such as 100 has no row; IDTool.GetShowModelId
		// turns it into 101.
		return int.Parse(GetProperty("HP", id));
	}

	/// <summary>
	/// 攻击力
	/// </summary>
	public float GetAttack(int id) {
		// InvariantCulture makes "1.5" parse the same whatever the device's decimal separator.
		return float.Parse(GetProperty("Attack", id), System.Globalization.CultureInfo.InvariantCulture);
	}

	public int GetMaxLevel(int id) {
		return int.Parse(GetProperty("MaxLevel", id));
	}

	public float GetCoinAddPercent(int id) {
		return float.Parse(GetProperty("CoinAddPercent", id), System.Globalization.CultureInfo.InvariantCulture);
	}

	public float GetScoreAddPercent(int id) {
		return float.Parse(GetProperty("ScoreAddPercent", id), System.Globalization.CultureInfo.InvariantCulture);
	}

	public string GetSkillName(int id) {
		return GetProperty("SkillName", id);
	}

	public string GetSkillDesc(int id) {
		return GetProperty("SkillDesc", id);
	}

	public string GetSkillIcon(int id) {
		return GetProperty("SkillIcon", id);
	}

	/// <summary>
	/// 从这一级升一级的花费类型（PlayerData.ItemType 的名字：Coin 或 Jewel）；未召唤的角色召唤时用 1 级这一行
	/// </summary>
	public string GetUpgradeType(int id) {
		return GetProperty("UpgradeType", id);
	}

	/// <summary>
	/// 从这一级升一级的花费数量；未召唤的角色召唤时用 1 级这一行
	/// </summary>
	public int GetUpgradeCount(int id) {
		// Example: ID 102 gives the cost of going from level 2 to level 3.
		return int.Parse(GetProperty("UpgradeCount", id));
	}
}
