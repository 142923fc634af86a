/// <summary>
/// Section 数据：Content 为 Section.ExplainContentStr 解析的内容
/// </summary>
public class SectionData : IData {

	private static SectionData instance;

	private SectionData() {
		InitData("Data/SectionData");
	}

	/// <summary>
	/// The table is loaded from "Data/SectionData" only when Instance is first read, not at
	/// startup.
	/// </summary>
	public static SectionData Instance {
		get {
			if (instance == null) {
				instance = new SectionData();
			}
			return instance;
		}
	}

	public string GetContent(int id) {
		return GetProperty("Content", id);
	}
}
