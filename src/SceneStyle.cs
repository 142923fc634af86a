/// <summary>
/// 场景：UIScene 是界面（标题）场景，GameScene 是游戏场景，Login 是登录场景
/// </summary>
public enum SceneStyle {
	UIScene,
	GameScene,
	Login
}
