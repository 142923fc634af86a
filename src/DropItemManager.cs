using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;

/// <summary>
/// 掉落管理：金币和分数的特效，水果和道具从道具池掉出来
/// </summary>
public class DropItemManager : MonoSingletonBase<DropItemManager>
{
    private SpawnPool itemPool;

    public void Init()
    {
        itemPool = PoolManager.Pools["ItemPool"];
    }

    /// <summary>
    /// The coins were already counted, so only the effect shows where they were got.
    /// </summary>
    public void DropCoin(Vector3 pos, int coinCount)
    {
        SceneParticleController.Instance.PlayParticle("FX_jinbi01", pos, 1f);
    }

    public void DropScore(Vector3 pos, int score)
    {
        SceneParticleController.Instance.PlayParticle("FX_jifen01", pos, 1f);
    }

    /// <summary>
    /// The lists are item ids and their chances (0 to 1), both separated by ','; each id rolls its
    /// own chance.
    /// </summary>
    public void DropFruit(Vector3 pos, string itemArr, string rateArr)
    {
        string[] ids = itemArr.Split(',');
        string[] rates = rateArr.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            if (Random.Range(0f, 1f) < float.Parse(rates[i], System.Globalization.CultureInfo.InvariantCulture))
            {
                int itemId = int.Parse(ids[i]);
                SpawnItem(ItemData.Instance.GetPrefabName(itemId), itemId, pos);
            }
        }
    }

    public void DropProp(Vector3 pos, string propArr, string propRateArr)
    {
        DropFruit(pos, propArr, propRateArr);
    }

    /// <summary>
    /// Three coins fly from the boss onto the three lanes just ahead of the player.
    /// </summary>
    public void BossExplodeCoin(Transform bossTran, float moveTime)
    {
        Vector3 playerDir = PlayerController.Instance.GetPlayerDir();
        Vector3 landPos = PlayerController.Instance.transform.position + playerDir * 15;
        landPos.y = 0.5f;
        LaneType[] lanes = { LaneType.Left, LaneType.Center, LaneType.Right };
        for (int i = 0; i < lanes.Length; i++)
        {
            Transform coinTran = SpawnItem("CoinProp", 0, bossTran.position);
            coinTran.DOMove(PlayerTurnController.Instance.GetTargetPos(landPos, playerDir, lanes[i]), moveTime);
        }
    }

    /// <summary>
    /// An id of 0 keeps the id set on the prefab.
    /// </summary>
    private Transform SpawnItem(string prefabName, int itemId, Vector3 pos)
    {
        Transform itemTran = itemPool.Spawn(prefabName);
        itemTran.parent = transform;
        itemTran.position = pos;
        ItemBase item = itemTran.GetComponent<ItemBase>();
        item.Init();
        item.SetData(itemId == 0 ? item.id : itemId);
        StartCoroutine(RecycleItem(item));
        return itemTran;
    }

    /// <summary>
    /// Dropped items belong to no section, so they go back to the pool after a while.
    /// </summary>
    private IEnumerator RecycleItem(ItemBase item)
    {
        yield return new WaitForSeconds(10f);
        item.Reset();
        itemPool.Despawn(item.transform);
    }
}
