/*
 * Steers a truck into the next lane as the player nears it. PlayItemAnimation starts a coroutine
 * that picks a sideways direction from the truck's lane. The truck then moves for half a second at
 * 7.2 units a second, only while it is within 30 units ahead of the player and the game is
 * unpaused. Reset re-centres, un-rotates and reactivates every child.
 */
using UnityEngine;
using System.Collections;

public class TruckObstacle : ObstacleBase
{
    private Vector3 moveDirect;
    private float speed = 7.2f;
    private float moveTime = 0.5f;
    public override void PlayItemAnimation()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay() {
        moveTime = 0.5f;
        // Trucks at x ≤ -1.8 move right and at x ≥ 1.8 move left, about 3.6 units; a centre truck
        // keeps its previous direction, which is zero on first use.
        if (transform.localPosition.x <= -1.8f) {
            moveDirect = Vector3.right;
        }else if (transform.localPosition.x >= 1.8f) {
            moveDirect = Vector3.left;
        }
        while (moveTime > 0) {
            while (transform.position.z - PlayerController.Instance.transform.position.z > 30 ||  GameData.Instance.IsPause)
            {
                yield return 0;
            }
            moveTime -= Time.deltaTime;
            transform.Translate(moveDirect * speed * Time.deltaTime);
            yield return 0;
        }
    }

    public override void Reset()
    {
        base.Reset();
        for (int i = 0, count = transform.childCount; i < count; i++) {
            transform.GetChild(i).localPosition = Vector3.zero;
            transform.GetChild(i).eulerAngles = Vector3.zero;
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
