/// <summary>
/// 挑战模式分数段：每行一个关卡的一个分数段，ID 即奖励ID
/// </summary>
public class TiaoZhanScoreData : IData {

	private static TiaoZhanScoreData instance;

	private TiaoZhanScoreData() {
		InitData("Data/TiaoZhanScoreData");
	}

	public static TiaoZhanScoreData Instance {
		get {
			if (instance == null) {
				instance = new TiaoZhanScoreData();
			}
			return instance;
		}
	}

	/// <summary>
	/// 关卡 level 中 MinScore 不大于 score 的最高分数段的ID
	/// </summary>
	public int GetScoreId(string level, int score) {
		int scoreId = 0;
		// scoreId stays 0 when no row of the level has a MinScore at or below the score. Starting
		// at -1 lets a row with MinScore 0 win.
		int maxMin = -1;
		for (int i = 0; i < idList.Count; i++) {
			int minScore = int.Parse(GetProperty("MinScore", idList[i]));
			// Level is matched as text. With rows 0, 500 and 1000, a score of 700 picks the 500
			// row, and a later row with an equal MinScore does not replace an earlier one.
			if (GetProperty("Level", idList[i]) == level && minScore <= score && minScore > maxMin) {
				maxMin = minScore;
				scoreId = idList[i];
			}
		}
		return scoreId;
	}
}
