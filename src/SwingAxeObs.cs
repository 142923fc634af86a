/*
 * Swings an axe between -45 and +45 degrees around z. Init sets the start angle and subscribes to
 * the game-state event so the tween pauses and resumes with the game. PlayItemAnimation swings the
 * axe back and forth forever, two seconds each way, after a one-second delay. Reset unsubscribes
 * and kills the tween.
 */
using UnityEngine;
using DG.Tweening;

public class SwingAxeObs : ObstacleBase
{
    public Transform swingObj;
    public override void Init()
    {
        base.Init();
        GameData.Instance.GameStateChangeEvent += OnPauseEvent;
        swingObj.localRotation = Quaternion.Euler(0, 0, -45);
    }

    public override void PlayItemAnimation()
    {
        // Kills any earlier swing so repeated calls do not stack tweens.
        swingObj.DOKill();
        swingObj.DOLocalRotate(new Vector3(0, 0, 45), 2).SetLoops(-1,LoopType.Yoyo).SetDelay(1);
    }

    void OnPauseEvent(bool ispause, bool isgameend)
    {
        if (ispause)
        {
            swingObj.DOPause();
        }
        else {
            swingObj.DOPlay();
        }
    }

    public override void Reset()
    {
        base.Reset();
        GameData.Instance.GameStateChangeEvent -= OnPauseEvent;
        swingObj.DOKill();
    }
}
