/// <summary>
/// 角色和宠物的ID：类型 * 100 + 等级，等级 0 表示未召唤
/// </summary>
public class IDTool {

	public static int GetModelType(int id) {
		return id / 100;
	}

	public static int GetModelLevel(int id) {
		return id % 100;
	}

	public static int GetMaxModelId(int type, int maxLevel) {
		return type * 100 + maxLevel;
	}

	/// <summary>
	/// 未召唤时显示 1 级的数据
	/// </summary>
	public static int GetShowModelId(int id) {
		if (GetModelLevel(id) == 0) {
			return id + 1;
		}
		return id;
	}
}
