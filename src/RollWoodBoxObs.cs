/*
 * Drives a rolling wooden box. Showing it starts its particle effect. Triggering it starts a
 * coroutine that moves it along its local down axis at moveSpeed while spinning rollingObj,
 * waiting out pauses, the time before the run starts, and death. Init restores the direction.
 * Reset stops only the particles and does not call the base reset.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class RollWoodBoxObs : ObstacleBase
{
    public Transform rollingObj;
    public ParticleSystem obsPS;
    public float moveSpeed = 25;

    private Vector3 moveDir = Vector3.down;

    public override void Init()
    {
        base.Init();
        moveDir = Vector3.down;
    }

    public override void PlayItemAnimation()
    {
        if (obsPS != null) {
            obsPS.Play();
        }
    }

    public override void TriggerItemAnimation()
    {
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            while (GameData.Instance.IsPause || !GameData.Instance.isStartRun || GameData.Instance.IsDead)
            {
                yield return null;
            }
            transform.Translate(moveDir * moveSpeed * Time.deltaTime);
            rollingObj.Rotate(new Vector3(-10, 0, 0), Space.Self);
            yield return null;
        }
    }

    public override void Reset()
    {
        if (obsPS != null) {
            obsPS.Stop();
        }
    }
}
