/*
 * Keeps the in-game score display in step with GameData. A score change rolls the shown number
 * toward the new value over one second. A multiplier change shows or hides an "X" label, and in
 * endless mode reaching the stored high score pops a record icon.
 */
using UnityEngine;
using DG.Tweening;

public class ScoreCount : MonoBehaviour
{
    public tk2dTextMesh scoreMultiText;
    public tk2dTextMesh scoreCountText;
    public GameObject maxScoreIcon;
    [HideInInspector]
    public float TempScore;

    void OnEnable()
    {
        // Removing the handlers before adding them keeps a repeated enable from subscribing twice.
        MonoSingletonBase<GameData>.Instance.ScoreCountEvent -= ScoreCountChange;
        MonoSingletonBase<GameData>.Instance.ScoreMultipleEvent -= ScoreMultiChange;

        MonoSingletonBase<GameData>.Instance.ScoreCountEvent += ScoreCountChange;
        MonoSingletonBase<GameData>.Instance.ScoreMultipleEvent += ScoreMultiChange;
    }

    void OnDisable()
    {
        if (MonoSingletonBase<GameData>.HasInstance)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCountEvent -= ScoreCountChange;
            MonoSingletonBase<GameData>.Instance.ScoreMultipleEvent -= ScoreMultiChange;
        }
    }

    private void ScoreCountChange(float scoreNum)
    {
        // A running roll is killed by its id, so the newest target always wins.
        DG.Tweening.DOTween.Kill("ScoreTweener");
        DG.Tweening.DOTween.To(() => TempScore, x => TempScore = x, scoreNum, 1.0f).SetId("ScoreTweener").OnUpdate(ScoreUpdate);

        // The record check runs only when the game mode string is exactly "WuJin".
        if (SingletonBase<PlayerData>.Instance.GetGameMode().CompareTo("WuJin") != 0)
        {
            return;
        }
        if (scoreNum >= MonoSingletonBase<GameData>.Instance.WuJinHighestScore)
        {
            ShowMaxScoreIcon();
        }
    }

    void ScoreUpdate()
    {
        // Rounds up, so 175.3 shows as 176.
        scoreCountText.text = Mathf.CeilToInt(TempScore).ToString();
    }

    private void ScoreMultiChange(float scoreMulti)
    {
        // The multiplier is truncated first, so 1.5 hides the label just like 1, while 2 shows
        // "X2".
        if ((int)scoreMulti == 1)
        {
            scoreMultiText.gameObject.SetActive(false);
            return;
        }
        scoreMultiText.gameObject.SetActive(true);
        scoreMultiText.text = "X" + scoreMulti;
    }

    private void ShowMaxScoreIcon()
    {
        // The icon pops once per activation, and never while the stored high score is 0.
        if (maxScoreIcon.activeSelf || MonoSingletonBase<GameData>.Instance.WuJinHighestScore == 0)
        {
            return;
        }
        maxScoreIcon.SetActive(true);
        // From() animates from 300 units lower and five times larger back to the icon's current
        // place and size.
        maxScoreIcon.transform.DOLocalMove(maxScoreIcon.transform.localPosition + new Vector3(0f, -300, 0), 1).SetEase(Ease.OutBounce).From();
        maxScoreIcon.transform.DOScale(new Vector3(5, 5, 5), 1).SetEase(Ease.OutBounce).From();
    }
}
