/// <summary>
/// 全局变量
/// </summary>
public class GlobalConst {

	/// <summary>
	/// 当前（要加载的）场景
	/// </summary>
	public static SceneStyle SceneName = SceneStyle.Login;

	/// <summary>
	/// 进入界面场景后要打开的框
	/// </summary>
	public static UIBoxType ShowBoxType = UIBoxType.MainInterface;

	/// <summary>
	/// 游戏场景是否初始化完成
	/// </summary>
	public static bool IsReady = false;

	/// <summary>
	/// 今天是否已签到
	/// </summary>
	public static bool IsSignIn = false;

	/// <summary>
	/// 通过这一关后解锁无尽模式
	/// </summary>
	public static int UnLockWuJinLevel = 2;

	public class SceneType {
		public const SceneStyle Title = SceneStyle.UIScene;
	}
}
