/*
 * Drives a hand that keeps slamming down and lifting. PlayItemAnimation starts a loop that plays
 * the down clip and tweens the collider child from -90 to 0 degrees around z. It then waits three
 * seconds, plays the up clip, tweens back, and waits one second. Init subscribes to the game-state
 * event so the tweens pause and resume with the game. Reset unsubscribes and kills the tweens.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class HandKingObs : ObstacleBase
{
    public Animation anim;
    private Transform itemCollider;

    public override void Init()
    {
        base.Init();
        GameData.Instance.GameStateChangeEvent += OnPauseEvent;
        // The child is looked up once and cached across reuses of the object.
        if (itemCollider == null) {
            itemCollider = transform.FindChild("ItemCollider");
        }
        anim.Play("idle");
        itemCollider.localEulerAngles = new Vector3(0, 0, -90);
    }
    
    void OnPauseEvent(bool ispause, bool isgameend)
    {
        if (ispause)
        {
            itemCollider.DOPause();
        }
        else {
            itemCollider.DOPlay();
        }
    }

    public override void PlayItemAnimation()
    {
        StartCoroutine("IEHandMove");
    }

    IEnumerator IEHandMove()
    {
        while (true)
        {
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }
            anim.Play("down");
            itemCollider.DOLocalRotate(Vector3.zero, 0.4f).SetEase(Ease.InOutCubic);
            yield return new WaitForSeconds(3);
            anim.Play("up");
            itemCollider.DOLocalRotate(new Vector3(0, 0, -90), 0.5f).SetEase(Ease.InOutCubic);
            yield return new WaitForSeconds(1);
        }
    }

    public override void Reset()
    {
        base.Reset();
        GameData.Instance.GameStateChangeEvent -= OnPauseEvent;
        itemCollider.DOKill();
    }
}
