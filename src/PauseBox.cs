/*
 * Implements the pause panel. Show pauses either SpaceGameData or GameData, depending on
 * GameData.isSpaceGame. Hide, Back and the resume button do not unpause; they close this box and
 * open GameResumeBox instead. Restart and home write GlobalConst scene fields and then call
 * LoadingPage.LoadScene.
 */
using UnityEngine;

/// <summary>
/// 暂停界面
/// </summary>
public class PauseBox : UIBoxBase
{
    public override void Init()
    {
    }

    public override void Show()
    {
        base.Show();
        if (MonoSingletonBase<GameData>.Instance.isSpaceGame)
        {
			MonoSingletonBase<SpaceGameData>.Instance.IsPause = true;
		}
		else
        {
			MonoSingletonBase<GameData>.Instance.IsPause = true;
		}
    }
    
    /// <summary>
    /// 继续游戏
	/// </summary>
    public override void Hide()
    {
		base.Hide();
		// The pause flag is left set here; the resume box is opened next.
		GameUIManager.Instance.Hide(UIBoxType.GamePauseBox);
		GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
    }

	public override void Back()
    {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
	}

    private void ResumeOnClick()
    {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void RestartOnClick()
    {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		GlobalConst.SceneName = SceneStyle.GameScene;
		LoadingPage.Instance.LoadScene();
    }

	private void HomeOnClick()
    {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// Both GlobalConst fields are set before LoadScene is called.
		GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
		GlobalConst.SceneName = SceneStyle.UIScene;
		LoadingPage.Instance.LoadScene();
    }
}
