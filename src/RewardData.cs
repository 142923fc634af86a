/// <summary>
/// 奖励物品：ID 1 为金币
/// </summary>
public class RewardData : IData {

	private static RewardData instance;

	private RewardData() {
		InitData("Data/RewardData");
	}

	public static RewardData Instance {
		get {
			if (instance == null) {
				instance = new RewardData();
			}
			return instance;
		}
	}

	public string GetIconName(int id) {
		return GetProperty("IconName", id);
	}

	public PlayerData.ItemType GetItemType(int id) {
		// Enum.Parse is case-sensitive and throws unless the stored ItemType text names a
		// PlayerData.ItemType member: "Coin" gives ItemType.Coin, while "coin" throws.
		return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), GetProperty("ItemType", id));
	}
}
