/// <summary>
/// 场景名
/// </summary>
public class SceneName {
	public const SceneStyle Login = SceneStyle.Login;
}
