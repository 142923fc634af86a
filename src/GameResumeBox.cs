/*
 * Counts down 3, 2, 1, one second each, every time the box is shown, then clears the pause flag of
 * whichever game is running and closes itself through GameUIManager.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 继续游戏倒计时：暂停界面关闭后显示，倒数结束后恢复游戏（或太空关卡）。
/// </summary>
public class GameResumeBox : UIBoxBase
{
    public EasyFontTextMesh CountText;

    public override void Show()
    {
        base.Show();
        StartCoroutine("ResumeCountIE");
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.GameResumeBox);
    }

    IEnumerator ResumeCountIE()
    {
        for (int i = 3; i > 0; i--)
        {
            CountText.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }
        // The space game keeps its own pause flag in SpaceGameData, so only that flag is cleared
        // when isSpaceGame is set.
        if (MonoSingletonBase<GameData>.Instance.isSpaceGame)
        {
            MonoSingletonBase<SpaceGameData>.Instance.IsPause = false;
        }
        else
        {
            MonoSingletonBase<GameData>.Instance.IsPause = false;
        }
        Hide();
    }
}
