/*
 * Shows one guide panel at a time: each child of the box is switched on only when its name equals
 * the UIGuideType name. For the new-player guide, the GameGuideType is also passed to the
 * NewPlayerGuide component that Init located, so Init must run before Show.
 */
using UnityEngine;

/// <summary>
/// 引导界面：子物体按 UIGuideType 命名，显示对应的引导；新手引导由 NewPlayerGuideGO 上的 NewPlayerGuide 播放。
/// </summary>
public class GameGuideBox : UIBoxBase
{
    public static GameGuideBox Instance;

    public GameObject NewPlayerGuideGO;

    public override void Init()
    {
        Instance = this;
        // 新手引导在游戏场景的 HUD 上，引导框关闭后它还要收尾
        NewPlayerGuideGO = GameObject.Find("NewPlayerGuide");
    }

    public void Show(UIGuideType uiGuideType, GameGuideType gameGuideType)
    {
        base.Show();
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(child.name == uiGuideType.ToString());
        }
        if (uiGuideType == UIGuideType.NewPlayerGuide)
        {
            NewPlayerGuideGO.GetComponent<NewPlayerGuide>().Show(gameGuideType);
        }
    }

    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
