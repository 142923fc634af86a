/// <summary>
/// 路组数据：Content 为 Section.ExplainContentStr 解析的内容
/// </summary>
public class RoadGroupData : IData {

	private static RoadGroupData instance;

	private RoadGroupData() {
		InitData("Data/RoadGroupData");
	}

	/// <summary>
	/// The object is built on first access, which loads "Data/RoadGroupData" through InitData.
	/// Every later access returns that same object.
	/// </summary>
	public static RoadGroupData Instance {
		get {
			if (instance == null) {
				instance = new RoadGroupData();
			}
			return instance;
		}
	}

	public string GetContent(int id) {
		return GetProperty("Content", id);
	}
}
