/*
 * Once shown, slides the obstacle along its local back axis at 25 units a second while spinning
 * rollingObj. It holds still during pauses, before the run starts, and after death. Reset stops
 * the movement coroutine by name.
 */
using UnityEngine;
using System.Collections;

public class MovingAndRollingObstacle : ObstacleBase
{
    public Transform rollingObj;
    private float speed = 25;
    private Vector3 runDirect = Vector3.back;

    public override void PlayItemAnimation()
    {
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy) {
            while (GameData.Instance.IsPause || !GameData.Instance.isStartRun || GameData.Instance.IsDead) {
                yield return null;
            }
            transform.Translate(runDirect * speed * Time.deltaTime);
            rollingObj.Rotate(new Vector3(-10,0,0), Space.Self);
            yield return null;
        }
    }

    public override void Reset()
    {
        base.Reset();
        StopCoroutine("MovingItem");
    }
}
