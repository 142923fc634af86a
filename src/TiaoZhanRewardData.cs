/*
 * Loads "Data/TiaoZhanRewardData" on first use and turns an id's RewardList text into Reward
 * entries: "1=100|5=2" gives (1, 100) and (5, 2). Empty text gives an empty list. A record without
 * '=', a trailing '|' or a non-numeric part makes the parse throw.
 */
using System.Collections.Generic;

/// <summary>
/// 挑战模式奖励：RewardList 为 奖励ID=数量，用 | 分隔
/// </summary>
public class TiaoZhanRewardData : IData {

	private static TiaoZhanRewardData instance;

	private TiaoZhanRewardData() {
		InitData("Data/TiaoZhanRewardData");
	}

	public static TiaoZhanRewardData Instance {
		get {
			if (instance == null) {
				instance = new TiaoZhanRewardData();
			}
			return instance;
		}
	}

	public class Reward {
		public int id;
		public int count;
	}

	public List<Reward> GetRewardList(int id) {
		List<Reward> list = new List<Reward>();
		string str = GetProperty("RewardList", id);
		if (str == string.Empty) {
			return list;
		}
		string[] records = str.Split('|');
		for (int i = 0; i < records.Length; i++) {
			string[] fields = records[i].Split('=');
			Reward reward = new Reward();
			reward.id = int.Parse(fields[0]);
			reward.count = int.Parse(fields[1]);
			list.Add(reward);
		}
		return list;
	}
}
