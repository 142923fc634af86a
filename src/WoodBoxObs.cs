/*
 * Drives a wooden box the player kicks away by rolling into it or through any knock-away from the
 * base GetItem. MoveForward runs once per appearance: it plays a sound, disables the collider,
 * counts the hit and throws the box in the player's direction along an arc. When the arc ends, the
 * box's visual hides, the particles play and props drop. Init restores the visual, rotation, flag
 * and collider for reuse.
 */
using UnityEngine;
using System.Collections;

public class WoodBoxObs : ObstacleBase {
    public Transform rotateTran;
    public BoxCollider itemCollider;
    public ParticleSystem propPS;
    private bool isGet;

    public override void Init() {
        base.Init();
        rotateTran.gameObject.SetActive(true);
        rotateTran.localEulerAngles = Vector3.zero;
        isGet = false;
        itemCollider.enabled = true;
    }

    public override void GetItem() {
        if (GameData.Instance.CurPlayerState == PlayerState.Roll) {
            MoveForward();
            return;
        }
        base.GetItem();
    }

    /// <summary>
    /// Replaces the base knock-away, so no stats go through CalculateItemCount and no fruit drops.
    /// </summary>
    public override void BeAttackedAnimation()
    {
        MoveForward();
    }

    void MoveForward() {
        // Guards against a second kick from repeated collisions in the same frame.
        if (isGet) return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.WoodBox);
        isGet = true;
        itemCollider.enabled = false;
        GameData.Instance.HitBowie++;
        StartCoroutine("SimulateMove");
    }

    IEnumerator SimulateMove()
    {
        float moveSpeed = GameData.Instance.runSpeed + 25f;
        float upSpeed = 7f;
        float gravity = 20;
        // The arc lasts 2 × 7 / 20 = 0.7 s and peaks at 0.35 s, at 7 × 0.35 − 10 × 0.35² ≈ 1.23
        // units above the start.
        float moveTime = upSpeed * 2 / gravity;
        float runTime = 0;
        Vector3 moveDir = PlayerController.Instance.GetPlayerDir();
        Vector3 targetPos = transform.position;
        float initY = targetPos.y;
        float moveY = 0;
        while (runTime < moveTime)
        {
            runTime += Time.deltaTime;
            targetPos += moveDir * moveSpeed * Time.deltaTime;
            moveY = initY + upSpeed * runTime - gravity * Mathf.Pow(runTime, 2) / 2;
            // Clamping keeps the box from dipping below its start height when the last frame
            // overshoots.
            targetPos.y = Mathf.Clamp(moveY, initY, float.MaxValue);
            transform.position = targetPos;
            rotateTran.Rotate(Vector3.right * 1000 * Time.deltaTime, Space.Self);
            yield return null;
        }
        propPS.Play();
        rotateTran.gameObject.SetActive(false);
        DropItemManager.Instance.DropProp(transform.position, dropPropArr, dropPropRateArr);
    }
}
