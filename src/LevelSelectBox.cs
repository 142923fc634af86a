/// <summary>
/// 关卡选择界面：选择已解锁的关卡后打开关卡信息界面。
/// </summary>
public class LevelSelectBox : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.LevelSelectBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    /// <summary>
    /// 已解锁的关卡：不超过当前最新关卡，且关卡表中有这一关；未解锁的关卡点击无效。
    /// </summary>
    private void LevelOnClick(int level)
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The click sound plays even for a locked level. An empty ExpendPower cell marks a level
        // the table lacks. For example, with challenge level 5, clicking 6 does nothing.
        if (level > SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() || LevelData.Instance.GetProperty("ExpendPower", level) == string.Empty)
        {
            return;
        }
        // Set before LevelInfoBox is shown, because its Show reads the selected level.
        SingletonBase<PlayerData>.Instance.SetSelectedLevel(level);
        UIManager.Instance.Show(UIBoxType.LevelInfoBox);
    }
}
