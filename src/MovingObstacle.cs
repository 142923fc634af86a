/*
 * PlayItemAnimation starts a coroutine that slides the obstacle along its local back axis at 25
 * units a second until the object is deactivated. The coroutine waits out pauses, the time before
 * the run starts, and death. Reset stops it by name, which works because it was started by name.
 */
using UnityEngine;
using System.Collections;

public class MovingObstacle : ObstacleBase
{
    private float speed = 25;
    private Vector3 runDirect = Vector3.back;
    public override void PlayItemAnimation()
    {
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            while (GameData.Instance.IsPause || !GameData.Instance.isStartRun || GameData.Instance.IsDead) {
                yield return null;
            }
            transform.Translate(runDirect * speed * Time.deltaTime);
            yield return null;
        }
    }

    public override void Reset()
    {
        base.Reset();
        StopCoroutine("MovingItem");
    }
}
