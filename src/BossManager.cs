/*
 * Holds the shared boss state: whether boss mode is on, the live boss and the last dead boss. Init
 * clears all three; Reborn restarts firing only for a live Snake boss.
 */
using UnityEngine;

public class BossManager : SingletonBase<BossManager> {

	public bool isBossModel = false;

    public BossBase currentBoss = null;     //当前BOSS

    public BossBase deadBigBoss = null;   //死亡的大BOSS

    public void Reborn() {
        if (currentBoss != null && currentBoss.bossType == BossBase.BossType.Snake) {
            BossModelBulletManager.Instance.StartFire();
        }
    }

    public void Init() {
        isBossModel = false;
        currentBoss = null;
        deadBigBoss = null;
    }
}
