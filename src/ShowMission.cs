/*
 * Slides a mission notice down from above, holds it for two seconds, slides it out below and
 * deactivates it. GameData's pause events pause and resume the slide. FinishShow detaches the
 * pause handler, so Init must be called again before the next Show if the notice should follow
 * pauses.
 */
using UnityEngine;
using DG.Tweening;

public class ShowMission : MonoBehaviour
{
    public static ShowMission Instance;
    public EasyFontTextMesh ContentText;
    public tk2dSprite MissionIcon;
    /// <summary>
    /// Never assigned here, so it keeps its default of 0 and the notice stops at y 0.
    /// </summary>
    private float TargetPosY;
    private float HidePosY = 1000;
    private Sequence sq;

    public void Init()
    {
        Instance = this;
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= GameStateChange;
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += GameStateChange;
    }

    public void SetMissionText(string text)
    {
        ContentText.text = text;
    }

    public void SetMissionIcon(string iconName)
    {
        MissionIcon.SetSprite(iconName);
    }

    public void Show()
    {
        transform.localPosition = new Vector3(0, HidePosY, 0);
        gameObject.SetActive(true);

        // A notice still showing gives way to the new one, so its end does not hide the new one.
        if (sq != null)
        {
            sq.Kill();
        }
        sq = DOTween.Sequence();
        sq.Append(transform.DOLocalMove(new Vector3(transform.localPosition.x, TargetPosY, transform.localPosition.z), 1.5f).SetEase(Ease.OutBounce));
        // The exit moves to -HidePosY after a 2 s delay, so the whole notice takes 5 s.
        sq.Append(transform.DOLocalMove(new Vector3(transform.localPosition.x, -HidePosY, transform.localPosition.z), 1.5f).SetEase(Ease.OutBounce).SetDelay(2));
        sq.OnComplete(FinishShow);
        sq.Play();
    }

    private void FinishShow()
    {
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= GameStateChange;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The end flag is ignored; only the pause flag pauses or resumes the running sequence.
    /// </summary>
    private void GameStateChange(bool ispause, bool isend)
    {
        if (ispause)
        {
            if (sq != null)
            {
                sq.Pause();
            }
        }
        else
        {
            if (sq != null)
            {
                sq.Play();
            }
        }
    }
}
