/*
 * A saw thrown by the boss either hurts the player on contact or, while the player's boss speed-up
 * is active, turns around and homes in on the boss. FlyToPlayer tweens it toward the player, and
 * DelayRecycle can cap how long it lives. Every ending path goes through Complete, which kills its
 * tweens and returns it to the "ItemPool" spawn pool. Homing runs in Update once AttackBoss sets
 * isFly, and deals attackBossHp damage to the boss on arrival.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class BossSaw : ObstacleBase
{
    private float recycleTime;
    private Transform selfTran;
    private Transform bossTran;
    private bool isFly;
    public float attackBossHp = 5;
    private bool isRealAttack = true;
    private float speed = 80;
    private Vector3 bossOffset = new Vector3(0, 2, 0);

    public override void Init()
    {
        base.Init();
        SetData(id);
        // Each Init counts one more boss attack in GameData; hitBossAttackCount below counts the
        // ones that reached the player.
        MonoSingletonBase<GameData>.Instance.bossAttackCount++;
    }

    public override void GetItem()
    {
        if (PlayerController.Instance.isBossModelSpeedUp)
        {
            PlayerController.Instance.StopBossModelSpeedUp();
            AttackBoss();
        }
        else
        {
            MonoSingletonBase<GameData>.Instance.hitBossAttackCount++;
            base.GetItem();
            transform.DOKill();
            Complete();
        }
    }

    public void FlyToPlayer()
    {
        // The incremental loop adds 180 degrees of yaw every 0.3 seconds without end; the move
        // below, 30 units toward -z over 5 seconds, is what ends the flight.
        transform.DORotate(new Vector3(0, 180, 0), 0.3f).SetLoops(-1, LoopType.Incremental);
        transform.DOBlendableMoveBy(new Vector3(0, 0, -30), 5).OnComplete(Complete);
    }

    public void DelayRecycle(float time)
    {
        recycleTime = time;
        // A coroutine started by name must be stopped by name first, so a second call restarts the
        // countdown instead of running two.
        StopCoroutine("IERecycle");
        StartCoroutine("IERecycle");
    }

    IEnumerator IERecycle()
    {
        while (recycleTime > 0)
        {
            // Paused frames do not count down.
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            recycleTime -= Time.deltaTime;
            yield return 0;
            if (BossManager.Instance.currentBoss == null)
            {
                Complete();
                recycleTime = 0;
                yield break;
            }
        }
        Complete();
    }
    void Complete()
    {
        transform.DOKill();
        gameObject.SetActive(false);
        PathologicalGames.SpawnPool itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
        itemPool.Despawn(transform);
    }
    public void AttackBoss()
    {
        transform.DOKill();
        if (BossManager.Instance.currentBoss == null)
        {
            gameObject.SetActive(false);
            Complete();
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

    void UpdateFlyToBoss()
    {
        Vector3 targetPos = bossOffset + bossTran.position;
        Vector3 dir = targetPos - selfTran.position;
        // Each frame turns local up a fraction 3*deltaTime toward the target (about 0.05 at 60
        // fps), then moves 80 units per second along it, so the saw curves in rather than
        // snapping.
        selfTran.up = Vector3.Lerp(selfTran.up, dir, 3 * Time.deltaTime);
        selfTran.Translate(0, speed * Time.deltaTime, 0);
        if (BossManager.Instance.currentBoss == null)
        {
            isFly = false;
            Complete();
            return;
        }
        if (Vector3.Distance(selfTran.position, targetPos) < 1)
        {
            gameObject.SetActive(false);
            Complete();
            if (isRealAttack)
            {                
                BossManager.Instance.currentBoss.BeAttack(attackBossHp);
            }
            isFly = false;
        }
    }
}
