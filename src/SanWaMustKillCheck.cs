/*
 * Moves a pooled collider along the player's direction at five times the original run speed per
 * frame time until it has covered GameData.mustKillDistance, then despawns it to ItemPool. Along
 * the way, each obstacle it touches, and each Spring or SpringBed item, gets MustKillEffect with
 * the selected model type. Hits do not stop it. ShowSkill must run before the coroutine, since it
 * fetches the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class SanWaMustKillCheck : MonoBehaviour
{
    private SpawnPool itemPool;

    public void ShowSkill()
    {
        if (itemPool == null)
        {
            itemPool = PoolManager.Pools["ItemPool"];
        }

        StartCoroutine("CancelItemCheck");
    }

    IEnumerator CancelItemCheck()
    {
        float distance = 0f;
        float deltaDis = 0f;

        Vector3 skillDir = PlayerController.Instance.GetPlayerDir();

        while (distance < GameData.Instance.mustKillDistance)
        {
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
                ObstacleBase ob = col.transform.parent.GetComponent<ObstacleBase>();
                ob.MustKillEffect(GameData.Instance.selectedModelType);
            } else {
                ItemBase item = col.transform.parent.GetComponent<ItemBase>();
                if (item.itemType == ItemType.Spring || item.itemType == ItemType.SpringBed)
                {
                    item.MustKillEffect(GameData.Instance.selectedModelType);
                }
            }
        }
    }
}
