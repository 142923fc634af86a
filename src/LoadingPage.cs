/*
 * Loads the scene named by GlobalConst.SceneName. For the game scene, it then waits until
 * GameController exists and GlobalConst.IsReady is true before calling StartFromLoading.
 */
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// 加载页：加载 GlobalConst.SceneName 指定的场景。加载页跨场景保留，游戏场景准备好后开始游戏。
/// </summary>
public class LoadingPage : MonoSingletonBase<LoadingPage>
{
    public void LoadScene()
    {
        // Keeps this object, and with it the coroutine below, alive across the scene change.
        DontDestroyOnLoad(gameObject);
        // Cleared before loading, so the wait cannot pass on a flag left true by an earlier game
        // scene.
        GlobalConst.IsReady = false;
        // 角色框翻页会选中未召唤的角色，开局用已有的角色
        PlayerData player = SingletonBase<PlayerData>.Instance;
        if (GlobalConst.SceneName == SceneStyle.GameScene && IDTool.GetModelLevel(player.GetSelectedModel()) == 0)
        {
            player.SetSelectedModel(player.GetModelState()[0]);
        }
        SceneManager.LoadScene(GlobalConst.SceneName.ToString());
        if (GlobalConst.SceneName == SceneStyle.GameScene)
        {
            StartCoroutine(StartGameIE());
        }
    }

    IEnumerator StartGameIE()
    {
        while (GameController.Instance == null || !GlobalConst.IsReady)
        {
            yield return null;
        }
        GameController.Instance.StartFromLoading();
    }
}
