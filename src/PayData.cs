/// <summary>
/// 计费点数据，ID 为 PayType 的值
/// </summary>
public class PayData : IData {

	private static PayData instance;

	/// <summary>
	/// The constructor is private, so Instance builds the only copy lazily, and Data/PayData is
	/// loaded once.
	/// </summary>
	private PayData() {
		InitData("Data/PayData");
	}

	public static PayData Instance {
		get {
			if (instance == null) {
				instance = new PayData();
			}
			return instance;
		}
	}

	public string GetPayCode(int id) {
		return GetProperty("PayCode", id);
	}

	public string GetDesc(int id) {
		return GetProperty("Desc", id);
	}

	/// <summary>
	/// 价格（元）
	/// </summary>
	public float GetCost(int id) {
		// Parsed with the invariant culture, so a cost such as 0.1 reads the same on every device
		// locale.
		return float.Parse(GetProperty("Cost", id), System.Globalization.CultureInfo.InvariantCulture);
	}
}
