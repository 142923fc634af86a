/*
 * Base for a boss that registers itself with BossManager on Init and waits until the player comes
 * within keepDistance. It then eases, each physics step, toward a point keepDistance ahead of the
 * player along a direction fixed when following starts. Bullets call BeAttack, which lowers HP
 * outside challenge mode and widens keepDistance briefly on a hit. At zero HP it clears the
 * current boss, records it as dead, and runs a coroutine that pushes it away before ending boss
 * mode. keepDistance is the value that waiting, following, hit slowdown and death all share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 道具类  道具状态机
/// </summary>
public class BossBase : ItemBase {
    public enum State {
        Waiting,
        Following,
        Dead,
    }

    public enum BossType {
        Alligator,
        Scorpion,
        Snake,
    }

    public BossType bossType;
    

    public State bossState;

    protected PathologicalGames.SpawnPool itemPool;

    public ProgressBarNoMask hpProgress;

    public BossAnimation bossAnimation;

    Transform playerTran;
    Transform selfTran;

    /// <summary>
    /// 最大体力
    /// </summary>
    public float maxHp = 100;

    /// <summary>
    /// 当前体力
    /// </summary>
    public float curHp = 100;

    /// <summary>
    /// Starting value of keepDistance; Init and the end of the hit slowdown both reset to it.
    /// </summary>
    public float initKeepDistance = 80f;

    protected float keepDistance;
    /// <summary>
    /// Added to keepDistance for 0.5 s after a non-lethal hit: 80 + 10 = 90 with the defaults.
    /// </summary>
    protected float hitDistance = 10f;

    float followPlayerSpeed = 5;
    /// <summary>
    /// Lerp factor per second used in place of followPlayerSpeed while the player's boss-mode
    /// speed-up is on.
    /// </summary>
    float speedupModelSpeed = 0.5f;

    protected Vector3 moveDir = Vector3.forward;
    /// <summary>
    /// Added to the follow target; this class leaves it at zero.
    /// </summary>
    protected Vector3 laneOffset = Vector3.zero;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init() {
        itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];

        playerTran = PlayerController.Instance.transform;
        selfTran = transform;
        curHp = maxHp;
        keepDistance = initKeepDistance;
        bossState = State.Waiting;

        // Becoming currentBoss is what lets attack points, road blocks and bullets act on this
        // boss.
        SingletonBase<BossManager>.Instance.currentBoss = this;
        SingletonBase<BossManager>.Instance.isBossModel = true;
        bossAnimation = GetComponentInChildren<BossAnimation>();

        SetHP();
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(true);
        }

        // The HP bar is hidden in challenge mode, where BeAttack never lowers HP.
        if(MonoSingletonBase<GameData>.Instance.isTiaoZhanModel) {
            hpProgress.gameObject.SetActive(false);
        }
    }

	public override void GetItem() {}
	public override void TriggerItemAnimation() {}
	public override void PlayItemAnimation() {}
	public override void Reset() {}

    public override void SetData(int id) {
		base.SetData(id);
	}

	/// <summary>
	/// BeAttack never sets Dead, so a dying boss keeps following while IEDelayDead grows
	/// keepDistance.
	/// </summary>
	void FixedUpdate () {
        switch (bossState) {
            case State.Waiting:
                UpdateWaiting();
                break;
            case State.Following:
                UpdateFollowing();
                break;
        }
	}

    protected virtual void StartFollow() {
        // The direction is captured once, so the boss stays on this line even if the player turns
        // later.
        moveDir = PlayerController.Instance.GetPlayerDir().normalized;
    }

    void UpdateWaiting() {
        float distance = Vector3.Distance(selfTran.position, playerTran.position);
        // The switch happens on the first physics step the player is within keepDistance, 80 units
        // by default.
        if(distance <= keepDistance) {
            bossState = State.Following;
            StartFollow();
        }
    }

    void UpdateFollowing() {

        Vector3 targetPos = PlayerTurnController.Instance.GetPlayerCenterPos() 
                            + moveDir * keepDistance;
        targetPos += laneOffset;

        float speed;
        if(PlayerController.Instance.isBossModelSpeedUp) {
            speed = speedupModelSpeed;
        } else {
            speed = followPlayerSpeed;
        }
        // The factor is speed times the step: 5 × 0.02 s moves the boss 10% of the gap per step, while
        // 0.5 in speed-up mode moves only 1%, so the boss lags.
        selfTran.position = Vector3.Lerp(selfTran.position, targetPos, speed * Time.deltaTime);
    }

    protected IEnumerator IEDelayDead() {
        if (BossModelBulletManager.Instance.isFiring) {
            BossModelBulletManager.Instance.StopFire();
        }
        // Fifteen steps of +6 at 0.96 s each add 90 over 14.4 s, so with the default 80 the target
        // ends 170 ahead of the player.
        for (int i = 0; i < 15; i++) {
            keepDistance += 6f;
            yield return new WaitForSeconds(0.96f);
        }
        Debug.Log("Win Game");
        SingletonBase<BossManager>.Instance.deadBigBoss = null;
        SingletonBase<BossManager>.Instance.isBossModel = false;
    }

    public virtual void Attack(BossAttackPoint.AttackType attackType, List<int> laneList) {

    }

    public virtual void BeAttack(float attackHP) {


        // After death currentBoss is null, so later hits are ignored.
        if(SingletonBase<BossManager>.Instance.currentBoss == null) {
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel) {
            MonoSingletonBase<GameData>.Instance.ScoreCount += BossAddScore.Instance.GetHitBoss();
        }

        if (!MonoSingletonBase<GameData>.Instance.isTiaoZhanModel) {
            curHp -= attackHP; 
            // Clamped at zero so the HP bar ratio never goes negative.
            curHp = curHp < 0 ? 0 : curHp;
            SetHP();
        }

        // In challenge mode curHp is not lowered, so hits take the else branch unless curHp is
        // already zero or below.
        if (curHp <= 0) {       //道具死亡

            bossAnimation.DeadAction();

            SingletonBase<BossManager>.Instance.currentBoss = null;
            SingletonBase<BossManager>.Instance.deadBigBoss = this;    //记录死亡的BOSS

            StartCoroutine(IEDelayDead());

            CreateSectionManage.Instance.CreatePropSectionInBossModel();
            PlayerController.Instance.StartMagnet(20f); //BOSS死亡之后磁铁20s
            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBoss, 1); //每日任务类型 杀死Boss
        } else {
            DropItemManager.Instance.BossExplodeCoin(transform, 0.3f);
            // Started by name and never stopped, so if two hits land 0.3 s apart, the first
            // coroutine restores keepDistance at 0.5 s and cuts the second widening short.
            StartCoroutine("IEBeHitSlow");          //道具子弹攻击道具减速
            bossAnimation.HitAction();
        }
    }

    protected virtual IEnumerator IEBeHitSlow() {
        keepDistance = initKeepDistance + hitDistance;
        yield return new WaitForSeconds(0.5f);
        keepDistance = initKeepDistance;
    }

    protected void SetHP() {
        // Sends the HP fraction to the bar, e.g. 75 / 100 = 0.75.
        hpProgress.SetProgress(curHp / maxHp);
    }

    void OnTriggerEnter(Collider other) {
        // Only BossItem-tagged colliders are handled, and the ItemBase is read from the collider's
        // parent, so such items need one there.
        if(other.tag.CompareTo("BossItem") != 0) {
            return;
        }
        other.transform.parent.GetComponent<ItemBase>().GetItem();
    }
}
