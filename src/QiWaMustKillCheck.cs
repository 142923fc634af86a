/*
 * Moves a pooled skill collider along the player's direction until it has covered
 * GameData.mustKillDistance, then despawns it. If it meets an obstacle first, it stops moving and
 * spawns an explosion effect. It then applies MustKillEffect to tagged items within radius 15,
 * shakes the camera and despawns both after two seconds. ShowSkill must run first, since it
 * fetches the ItemPool both coroutines despawn into and enables the collider and particle object
 * that the hit handler turns off again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class QiWaMustKillCheck : MonoBehaviour
{
    private SpawnPool itemPool;
    public Transform itemPSTran;

    public void ShowSkill()
    {
        if (itemPool == null)
        {
            itemPool = PoolManager.Pools["ItemPool"];
        }
        GetComponent<BoxCollider>().enabled = true;
        itemPSTran.gameObject.SetActive(true);
        // Started by name so that OnTriggerEnter can stop it with StopCoroutine using the same
        // string.
        StartCoroutine("CancelItemCheck");
    }

    IEnumerator CancelItemCheck()
    {
        float distance = 0f;
        float deltaDis = 0f;

        Vector3 skillDir = PlayerController.Instance.GetPlayerDir();

        while (distance < GameData.Instance.mustKillDistance)
        {
            // Each frame moves five times the original run speed scaled by frame time; at speed 10
            // and 0.02 s per frame that is 1 unit.
            deltaDis = GameData.Instance.origRunSpeed * Time.deltaTime * 5;
            distance += deltaDis;
            
            transform.position += deltaDis * skillDir;
            yield return null;
        }

        itemPool.Despawn(transform);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            if (col.transform.parent.GetComponent<ObstacleBase>() != null)
            {
                StopCoroutine("CancelItemCheck");

                // Disabling the collider keeps later trigger entries from starting a second
                // explosion while this one runs.
                GetComponent<BoxCollider>().enabled = false;
                itemPSTran.gameObject.SetActive(false);
                StartCoroutine("Explore");
            }
        }
    }

    IEnumerator Explore()
    {
        Transform explosionTran = itemPool.Spawn("FX_qiwa_skill03", transform);
        explosionTran.localPosition = Vector3.zero;

        // Only colliders tagged Item within 15 units of the hit point are affected; an obstacle
        // parent takes the effect whatever its type, any other item only if it is a Spring or
        // SpringBed.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 15);

        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].CompareTag("Item"))
            {
                ObstacleBase ob = hitColliders[i].transform.parent.GetComponent<ObstacleBase>();
                ItemBase item;
                if(ob != null)
                {
                    ob.MustKillEffect(GameData.Instance.selectedModelType);
                } else {
                    item = hitColliders[i].transform.parent.GetComponent<ItemBase>();
                    if (item.itemType == ItemType.Spring || item.itemType == ItemType.SpringBed)
                    {
                        item.MustKillEffect(GameData.Instance.selectedModelType);
                    }
                }
            }
        }

        CameraController.Instance.ActiveShake();

        yield return new WaitForSeconds(2f);

        itemPool.Despawn(explosionTran);
        // Reparented to the pool so it no longer follows this transform, which is despawned next.
        explosionTran.parent = itemPool.transform;

        itemPool.Despawn(transform);
    }
}
