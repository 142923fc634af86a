/*
 * Caches the item pool and the boss, player and own transforms at Init. Each frame it then checks
 * the distance to the boss until the boss comes within 2 units, after which isShow latches true
 * and the check stops. Pickup does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 道具类  道具状态机
/// </summary>
public class BossAxeProp : PropBase {
    public List<int> attackLaneList = new List<int>();

    PathologicalGames.SpawnPool itemPool;

    bool isShow;

    Transform selfTran;
    Transform bossTran;
    Transform playerTran;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init() {

        itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
        base.Init();
        isShow = false;
        selfTran = transform;
        // Init needs BossManager to already hold a boss; with currentBoss null, reading its
        // transform throws.
        bossTran = SingletonBase<BossManager>.Instance.currentBoss.transform;
        playerTran = PlayerController.Instance.transform;
        
    }

    public override void GetItem() {
        
    }

    void Update() {
        if (isShow) {
            return;
        }
        if (Vector3.Distance(bossTran.position, selfTran.position) < 2f) {
            isShow = true;
        }
    }

}
