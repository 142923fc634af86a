/*
 * Keeps this object at a target's position plus an offset each frame. Once the target goes
 * inactive, its time runs out or it is parented under the player, the object is handed to
 * MissionPromptCheckManager to recycle. FollowTarget sets this state and starts the loop.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
    private Vector3 offsetPos;
    private Transform followTarget;
    private Transform playerTran;
    private float recycleTime = 6;

    public void FollowTarget(Transform target, Vector3 offset)
    {
        offsetPos = offset;
        followTarget = target;
        recycleTime = 2;
        playerTran = PlayerController.Instance.transform;
        StartCoroutine(Following());
    }
    IEnumerator Following()
    {
        while (followTarget.gameObject.activeInHierarchy && recycleTime > 0)
        {
            // While paused, the countdown does not run, so the two seconds count only unpaused
            // time.
            while (GameData.Instance.IsPause)
            {
                yield return 0;
            }
            if (followTarget.parent == playerTran)
            {
                MissionPromptCheckManager.Instance.Recycle(transform);
                yield break;
            }
            transform.localPosition = followTarget.position + offsetPos;
            recycleTime -= Time.deltaTime;
            yield return 0;
        }
        MissionPromptCheckManager.Instance.Recycle(transform);
    }
}
