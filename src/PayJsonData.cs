/// <summary>
/// 礼包/计费点的界面配置，ID 为 PayType 的值；数组用 , 分隔
/// </summary>
public class PayJsonData : IData {

	/// <summary>
	/// This constructor is public. Instance returns SingletonBase&lt;PayJsonData&gt;.Instance
	/// instead of keeping a field of its own.
	/// </summary>
	public PayJsonData() {
		InitData("Data/PayJsonData");
	}

	public static PayJsonData Instance {
		get {
			return SingletonBase<PayJsonData>.Instance;
		}
	}

	public string GetGiftTitle(PayType payType) {
		return GetProperty("GiftTitle", (int)payType);
	}

	/// <summary>
	/// 礼包内物品的图标
	/// </summary>
	public string[] GetGiftItemsIconArr(PayType payType) {
		// The split is on ',' with no trimming, so any spaces around an entry stay in the icon
		// name.
		return GetProperty("GiftItemsIconArr", (int)payType).Split(',');
	}

	/// <summary>
	/// 礼包内物品的类型（PlayerData.ItemType 的名字）
	/// </summary>
	public PlayerData.ItemType[] GetGiftItemsTypeArr(PayType payType) {
		string[] names = GetProperty("GiftItemsTypeArr", (int)payType).Split(',');
		PlayerData.ItemType[] types = new PlayerData.ItemType[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// Each entry must name an ItemType member exactly, case included. Enum.Parse throws on
			// an unknown name, so one bad entry fails the whole call.
			types[i] = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), names[i]);
		}
		return types;
	}

	/// <summary>
	/// 礼包内物品的数量
	/// </summary>
	public int[] GetGiftItemsCountsArr(PayType payType) {
		string[] counts = GetProperty("GiftItemsCountsArr", (int)payType).Split(',');
		int[] result = new int[counts.Length];
		for (int i = 0; i < counts.Length; i++) {
			// int.Parse throws on an empty entry, so a trailing comma such as "1,2," fails at the
			// last index.
			result[i] = int.Parse(counts[i]);
		}
		return result;
	}

	/// <summary>
	/// 礼包是否开启
	/// </summary>
	public bool GetIsActivedState(PayType payType) {
		// bool.Parse accepts only True or False in any case, with surrounding whitespace allowed.
		// Text such as 1 throws.
		return bool.Parse(GetProperty("IsActivedState", (int)payType));
	}

	/// <summary>
	/// 是否用道具代替付费
	/// </summary>
	public bool GetUsePropsState(PayType payType) {
		return bool.Parse(GetProperty("UsePropsState", (int)payType));
	}

	public PlayerData.ItemType GetPropsCostType(PayType payType) {
		return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), GetProperty("PropsCostType", (int)payType));
	}

	public string GetPropsCostIcon(PayType payType) {
		return GetProperty("PropsCostIcon", (int)payType);
	}

	public int GetPropsCostCount(PayType payType) {
		return int.Parse(GetProperty("PropsCostCount", (int)payType));
	}
}
