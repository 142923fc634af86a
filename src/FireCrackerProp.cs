/*
 * Boss-fight pickup that launches an attack at the current boss. Init caches the ItemPool and
 * starts a per-frame check that hides the prop once BossManager has no current boss. On collection
 * it spawns a FireCrackerFlyAttackProp from the pool at its position and arms it with
 * attackBossHP. In challenge mode it also adds BossAddScore's prop score.
 */
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 打boss用的
/// </summary>
public class FireCrackerProp : PropBase
{
    private SpawnPool itemPool;
    
    /// <summary>
    /// Value passed to the spawned attack's SetFire; it defaults to 5.
    /// </summary>
    public float attackBossHP = 5;

    /// <summary>
    /// Set true by Init and cleared once the prop is hidden by Update or collected, which stops the
    /// boss check.
    /// </summary>
    private bool isChecking;


    public override void Init()
    {
        base.Init();
        itemPool = PoolManager.Pools["ItemPool"];
        isChecking = true;
    }

    void Update()
    {
        if (isChecking)
        {
            if (null == SingletonBase<BossManager>.Instance.currentBoss)
            {
                HideObj();
                isChecking = false;
            }
        }
    }

    public override void GetItem()
    {
        base.GetItem();
        isChecking = false;
        HideObj();

        // If the boss is gone by the time of collection, the prop just disappears, with no score,
        // sound or attack.
        if (null == SingletonBase<BossManager>.Instance.currentBoss)
        {
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCount += BossAddScore.Instance.GetProp();
        }


        AudioManger.Instance.PlaySound(AudioManger.SoundName.LaunchFire);

        // The attack prefab is looked up in ItemPool by name and placed where the firecracker was.
        Transform flyAttackTran = itemPool.Spawn("FireCrackerFlyAttackProp");
        flyAttackTran.position = transform.position;
        FireCrackerFlyAttackProp flyAttack = flyAttackTran.GetComponent<FireCrackerFlyAttackProp>();

        flyAttack.SetFire(attackBossHP, true);
    }
}
