/// <summary>
/// 关卡信息界面：显示所选关卡的关卡号和任务，开始按钮消耗体力进入关卡。
/// </summary>
public class LevelInfoBox : UIBoxBase
{
    public EasyFontTextMesh LevelText;
    public EasyFontTextMesh[] MissionTextArr;

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.LevelInfoBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    public override void Show()
    {
        base.Show();
        int level = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        LevelText.text = level.ToString();
        // One text per MissionN column, with N from 1 to the array length. Each cell needs at
        // least three '='-separated fields, or indexing [2] throws.
        for (int i = 0; i < MissionTextArr.Length; i++)
        {
            // 任务格式：计数名=目标=文本
            MissionTextArr[i].text = LevelData.Instance.GetProperty("Mission" + (i + 1), level).Split('=')[2];
        }
    }

    private void StartOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Passing this method as the retry lets a bought power gift start the level again without
        // a second click.
        MainInterface.StartGame(StartOnClick);
    }
}
