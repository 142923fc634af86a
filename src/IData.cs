/*
 * Base for the tab-separated data tables. InitData reads a Resources text asset into a row of
 * column-to-text cells per ID, plus an ID list in file order. GetProperty reads single cells, and
 * GetIdOfEachType folds the ID list into one ID per model type. Each table class here calls
 * InitData from its private constructor.
 */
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
		// Removing carriage returns lets files saved with Windows line endings split into clean
		// lines.
		string[] lines = textAsset.text.Replace("\r", "").Split('\n');
		string[] columns = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++) {
			if (lines[i].Trim() == string.Empty) {
				continue;
			}
			string[] cells = lines[i].Split('\t');
			Dictionary<string, string> row = new Dictionary<string, string>();
			// Cells past the header are dropped. A short row simply lacks the later columns, which
			// GetProperty then reports as empty.
			for (int j = 0; j < columns.Length && j < cells.Length; j++) {
				row[columns[j]] = cells[j];
			}
			int id = int.Parse(cells[0]);
			idList.Add(id);
			// A repeated ID is listed twice in idList, but dataTable keeps only the later row.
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

	/// <summary>
	/// 每个类型（ID/100）一个ID：玩家已有的用玩家的ID，否则为 0 级（类型*100）
	/// </summary>
	protected int[] GetIdOfEachType(int[] ownedIds) {
		List<int> ids = new List<int>();
		for (int i = 0; i < idList.Count; i++) {
			int type = IDTool.GetModelType(idList[i]);
			// Relies on rows of one type being adjacent. Example: idList 101, 102, 103, 201, 202
			// with ownedIds {203} gives {100, 203}. If several owned IDs share a type, the last
			// one wins.
			if (ids.Count > 0 && IDTool.GetModelType(ids[ids.Count - 1]) == type) {
				continue;
			}
			int id = type * 100;
			for (int j = 0; j < ownedIds.Length; j++) {
				if (IDTool.GetModelType(ownedIds[j]) == type) {
					id = ownedIds[j];
				}
			}
			ids.Add(id);
		}
		return ids.ToArray();
	}
}
