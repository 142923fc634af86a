/*
 * A stone thrown by the boss that, while the player's boss speed-up is active, is sent homing back
 * at the boss instead of acting as a normal obstacle. Init fetches the "ItemPool" pool and starts
 * a check every 0.4 seconds that returns the stone once it falls more than 10 units behind the
 * player on z. AttackBoss stops its tweens and sets isFly. After that, Update steers it until it
 * comes within 1 unit of the point 2 units above the boss, where it is despawned.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;
public class BossStone : ObstacleBase
{
    private Transform selfTran;
    private Transform bossTran;
    private SpawnPool itemPool;
    private bool isFly;
    private float speed = 80;
    private bool isRealAttack = true;
    private Vector3 bossOffset = new Vector3(0, 2, 0);

    public override void Init()
    {
        base.Init();
        itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
        StartCoroutine("IERecycle");
        SetData(id);        
    }

    public override void GetItem()
    {
        if (PlayerController.Instance.isBossModelSpeedUp)
        {
            PlayerController.Instance.StopBossModelSpeedUp();
            AttackBoss();
            // Returning here skips base.GetItem, so the normal obstacle hit is not applied.
            return;
        }
        base.GetItem();
    }

    public void AttackBoss()
    {
        transform.DOKill();
        if (BossManager.Instance.currentBoss == null)
        {
            return;
        }
        bossTran = BossManager.Instance.currentBoss.transform;
        selfTran = transform;
        isFly = true;
    }
    void Update()
    {
        if (isFly)
        {
            UpdateFlyToBoss();
        }
    }

    IEnumerator IERecycle()
    {
        // Stops once the stone is inactive, so a pooled stone stops checking.
        while (gameObject.activeInHierarchy)
        {
            if (transform.position.z < PlayerController.Instance.transform.position.z - 10)
            {
                gameObject.SetActive(false);
                itemPool.Despawn(transform);                
                yield break;
            }
            yield return new WaitForSeconds(0.4f);
        }
    }

    void UpdateFlyToBoss()
    {
        Vector3 targetPos = bossOffset + bossTran.position;
        Vector3 dir = targetPos - selfTran.position;
        selfTran.up = Vector3.Lerp(selfTran.up, dir, 3 * Time.deltaTime);
        selfTran.Translate(0, speed * Time.deltaTime, 0);
        if (BossManager.Instance.currentBoss == null)
        {
            gameObject.SetActive(false);
            itemPool.Despawn(transform);
            isFly = false;
            return;
        }
        if (Vector3.Distance(selfTran.position, targetPos) < 1)
        {
            gameObject.SetActive(false);
            itemPool.Despawn(transform);
            isFly = false;
        }
    }
}
