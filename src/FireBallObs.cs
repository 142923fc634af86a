/*
 * Moves a fireball obstacle once triggered. The trigger plays the fireball sound and starts a
 * coroutine that, on each frame it runs, moves the object along its local down axis at moveSpeed
 * and spins rollingObj. Init restores the down direction. Reset stops only the particle effect and
 * does not call the base reset.
 */
using UnityEngine;
using System.Collections;

public class FireBallObs : ObstacleBase
{
    public Transform rollingObj;
    public float moveSpeed = 25;
    public ParticleSystem obsPS;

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
        AudioManger.Instance.PlaySound(AudioManger.SoundName.FireBall);
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            // Holds still while paused, before the run starts, or after the player dies.
            while (GameData.Instance.IsPause || !GameData.Instance.isStartRun || GameData.Instance.IsDead)
            {
                yield return null;
            }
            transform.Translate(moveDir * moveSpeed * Time.deltaTime);
            // Turns a fixed 10 degrees each frame, not scaled by frame time.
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
