/// <summary>
/// 局内直接购买道具的价格
/// </summary>
public class BuySkillData : IData {

	/// <summary>
	/// Created on first access through Instance and kept afterwards.
	/// </summary>
	private static BuySkillData instance;

	private BuySkillData() {
		InitData("Data/BuySkillData");
	}

	public static BuySkillData Instance {
		get {
			if (instance == null) {
				instance = new BuySkillData();
			}
			return instance;
		}
	}

	public string GetCost(int id) {
		return GetProperty("Cost", id);
	}

	/// <summary>
	/// 花费类型（Coin 或 Jewel）
	/// </summary>
	public PlayerData.ItemType GetBuyType(int id) {
		// Parses the BuyType text by exact member name; text naming no ItemType member makes
		// Enum.Parse throw.
		return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), GetProperty("BuyType", id));
	}
}
