using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 数据表基类：Resources 下以 Tab 分隔的表，第一行是列名，每行第一列是 ID
/// </summary>
public abstract class IData {

	/// <summary>
	/// 按表中顺序的所有 ID
	/// </summary>
	protected List<int> idList = new List<int>();

	private Dictionary<int, Dictionary<string, string>> dataTable = new Dictionary<int, Dictionary<string, string>>();

	protected void InitData(string resourcePath) {
		idList.Clear();
		dataTable.Clear();
		TextAsset textAsset = (TextAsset)Resources.Load(resourcePath, typeof(TextAsset));
		string[] lines = textAsset.text.Replace("\r", "").Split('\n');
		string[] columns = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++) {
			if (lines[i].Trim() == string.Empty) {
				continue;
			}
			string[] cells = lines[i].Split('\t');
			Dictionary<string, string> row = new Dictionary<string, string>();
			for (int j = 0; j < columns.Length && j < cells.Length; j++) {
				row[columns[j]] = cells[j];
			}
			int id = int.Parse(cells[0]);
			idList.Add(id);
			dataTable[id] = row;
		}
	}

	/// <summary>
	/// 取单元格文本，没有这个ID或列时返回空串
	/// </summary>
	public string GetProperty(string column, int id) {
		Dictionary<string, string> row;
		string value;
		if (dataTable.TryGetValue(id, out row) && row.TryGetValue(column, out value)) {
			return value;
		}
		return string.Empty;
	}
}
