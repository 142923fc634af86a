/// <summary>
/// 宠物数据，ID 为 类型*100+等级，每个类型从 0 级到满级各一行
/// </summary>
public class PetData : IData {

	private static PetData instance;

	private PetData() {
		InitData("Data/PetData");
	}

	/// <summary>
	/// The constructor is private, so this lazily built copy is the only one, and Data/PetData is
	/// loaded once.
	/// </summary>
	public static PetData Instance {
		get {
			if (instance == null) {
				instance = new PetData();
			}
			return instance;
		}
	}

	/// <summary>
	/// 每个宠物类型一个ID：玩家已有的用玩家的ID，否则为 0 级（类型*100）
	/// </summary>
	public int[] GetAllPetIds() {
		return GetIdOfEachType(SingletonBase<PlayerData>.Instance.GetPetState());
	}

	public string GetName(int id) {
		return GetProperty("Name", id);
	}

	public string GetDes(int id) {
		return GetProperty("Des", id);
	}

	public string GetIconName(int id) {
		return GetProperty("IconName", id);
	}

	public string GetPrefabName(int id) {
		// Reads the PrefableName column. The key string must match the table header exactly.
		return GetProperty("PrefableName", id);
	}

	/// <summary>
	/// 展示音效名的前缀（加 "Show"）
	/// </summary>
	public string GetShowSoundName(int id) {
		return GetProperty("ShowSoundName", id);
	}

	public int GetMaxLevel(int id) {
		// int.Parse throws if the cell is empty or is not a whole number.
		return int.Parse(GetProperty("MaxLevel", id));
	}

	/// <summary>
	/// 从这一级召唤/升级的花费类型（PlayerData.ItemType 的名字：Coin 或 Jewel）
	/// </summary>
	public string GetCostType(int id) {
		return GetProperty("CostType", id);
	}

	public int GetCostCount(int id) {
		// Read as a whole number. An empty or decimal cell throws.
		return int.Parse(GetProperty("CostCount", id));
	}

	/// <summary>
	/// 技能描述，其中的 S 换成百分比
	/// </summary>
	public string GetSkill1Desc(int id) {
		return GetProperty("Skill1Desc", id);
	}

	public float GetSkill1Percent(int id) {
		// Parsed with the invariant culture, so 0.15 reads as 0.15 even where the locale uses a
		// decimal comma.
		return float.Parse(GetProperty("Skill1Percent", id), System.Globalization.CultureInfo.InvariantCulture);
	}
}
