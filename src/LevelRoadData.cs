/*
 * Reads the level road table once and turns a level's SectionIDList cell into a list of section ID
 * strings.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡的 Section 顺序
/// </summary>
public class LevelRoadData : IData {

	private static LevelRoadData instance;

	private LevelRoadData() {
		InitData("Data/LevelRoadData");
	}

	public static LevelRoadData Instance {
		get {
			if (instance == null) {
				instance = new LevelRoadData();
			}
			return instance;
		}
	}

	/// <summary>
	/// Section ID 列表（| 分隔），没有这个关卡时为空列表
	/// </summary>
	public List<string> GetSectionIDList(int level) {
		List<string> list = new List<string>();
		string str = GetProperty("SectionIDList", level);
		if (str != string.Empty) {
			// Order and repeats are kept: "3|7|7" gives ["3", "7", "7"].
			list.AddRange(str.Split('|'));
		}
		return list;
	}
}
