/// <summary>
/// BOSS 战的加分（只有一行，ID 1）
/// </summary>
public class BossAddScore : IData {

	private static BossAddScore instance;

	private BossAddScore() {
		InitData("Data/BossAddScore");
	}

	public static BossAddScore Instance {
		get {
			if (instance == null) {
				instance = new BossAddScore();
			}
			return instance;
		}
	}

	/// <summary>
	/// 躲过一次 BOSS 攻击的加分
	/// </summary>
	public int GetEludeBossAttack() {
		return int.Parse(GetProperty("EludeBossAttack", 1));
	}

	/// <summary>
	/// 躲过一个 BOSS 障碍的加分
	/// </summary>
	public int GetEludeObs() {
		return int.Parse(GetProperty("EludeObs", 1));
	}

	/// <summary>
	/// 打中 BOSS 的加分
	/// </summary>
	public int GetHitBoss() {
		return int.Parse(GetProperty("HitBoss", 1));
	}

	/// <summary>
	/// 用道具攻击 BOSS 的加分
	/// </summary>
	public int GetProp() {
		return int.Parse(GetProperty("Prop", 1));
	}
}
