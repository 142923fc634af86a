/*
 * Shows the treasure-hunt mission stars and ends a won level. Init resets the star count and
 * AddStar raises it, and both redraw the star children. Win sets the GameData flags, plays the win
 * camera move and animation, and opens the score box two seconds later.
 */
using UnityEngine;

/// <summary>
/// 寻宝模式游戏界面上的关卡任务星：MissionAlreadyGet 为本关已完成的任务数（星数）。
/// Win 以胜利结束本关：停止跑动，胜利镜头和动作，稍后显示结算界面。
/// </summary>
public class MissionState : MonoBehaviour
{
    public static MissionState Instance;

    /// <summary>
    /// 子物体为星，按已得星数显示
    /// </summary>
    public Transform starContain;

    public int MissionAlreadyGet;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        MissionAlreadyGet = 0;
        SetStar();
    }

    public void AddStar()
    {
        MissionAlreadyGet++;
        SetStar();
    }

    private void SetStar()
    {
        for (int i = 0; i < starContain.childCount; i++)
        {
            // Example: two stars earned with three star children shows children 0 and 1.
            starContain.GetChild(i).gameObject.SetActive(i < MissionAlreadyGet);
        }
    }

    public void Win()
    {
        MonoSingletonBase<GameData>.Instance.isWin = true;
        MonoSingletonBase<GameData>.Instance.isStartRun = false;
        CameraController.Instance.WinGame();
        PlayerController.Instance.GetComponentInChildren<AnimatorManager>().Win();
        Invoke("ShowScoreBox", 2f);
    }

    private void ShowScoreBox()
    {
        GameUIManager.Instance.Show(UIBoxType.ScoreBox);
    }
}
