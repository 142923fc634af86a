/// <summary>
/// 物品组数据：Content 为 Section.ExplainContentStr 解析的内容，没有的ID返回空串
/// </summary>
public class ItemGroupData : IData {

	private static ItemGroupData instance;

	private ItemGroupData() {
		InitData("Data/ItemGroupData");
	}

	/// <summary>
	/// Loads Data/ItemGroupData the first time Instance is read and returns that same object
	/// afterwards.
	/// </summary>
	public static ItemGroupData Instance {
		get {
			if (instance == null) {
				instance = new ItemGroupData();
			}
			return instance;
		}
	}

	public string GetContent(int id) {
		return GetProperty("Content", id);
	}
}
