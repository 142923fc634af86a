/*
 * Box that shows the selected character's ModelInfo, refreshes it when PlayerData reports a model
 * change, and on Back returns to the main interface through UIManager.
 */
using UnityEngine;

/// <summary>
/// 角色选择界面：显示当前选择角色的信息（ModelInfo）。
/// </summary>
public class CharacterSelectBox : UIBoxBase
{
    public static CharacterSelectBox Instance;

    public ModelInfo modelInfo;
    public Transform aoteJiazhuBtn;

    public override void Init()
    {
        Instance = this;
        // 召唤或升级后刷新显示
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent += modelInfo.Init;
    }

    void OnDestroy()
    {
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent -= modelInfo.Init;
    }

    public override void Show()
    {
        base.Show();
        modelInfo.Init(SingletonBase<PlayerData>.Instance.GetSelectedModel());
    }

    public override void Hide()
    {
        base.Hide();
        // Also removes the box from UIManager's shown list, so curBoxType falls back to the box
        // below it.
        UIManager.Instance.Hide(UIBoxType.CharacterSelectBox);
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        UIManager.Instance.Show(UIBoxType.MainInterface);
    }

    /// <summary>
    /// 立即关闭，打开其它界面之前调用
    /// </summary>
    public void HideNow()
    {
        Hide();
    }
}
