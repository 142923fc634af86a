/*
 * A pooled firecracker that SetFire launches at the current boss with a random tilt, then steers
 * each frame toward a point 5 units above the boss. Steering starts loose and tightens over the
 * flight. On arrival within 1 unit it returns to "ItemPool" and, for a real attack, plays a hit
 * effect and deals the given damage.
 */
using UnityEngine;
using PathologicalGames;

public class FireCrackerFlyAttackProp : PropBase
{
    private SpawnPool itemPool;

    // Use this for initialization
    void Start()
    {
        itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
    }

    Transform selfTran;
    Transform bossTran;
    bool isFly;
    bool isRealAttack;
    float speed = 50;
    public float attackBossHp = 40;
    Vector3 bossOffset = new Vector3(0, 5, 0);
    float angleSpeed = 0.5f;

    public void SetFire(float attack, bool realAttack)
    {
        if (BossManager.Instance.currentBoss == null)
        {
            return;
        }
        bossTran = BossManager.Instance.currentBoss.transform;
        selfTran = transform;
        attackBossHp = attack;
        isFly = true;
        isRealAttack = realAttack;
        angleSpeed = 0.5f;
        // A random roll of -40 to 40 degrees around z spreads the launches apart.
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(-40f, 40f));
    }

    // Update is called once per frame
    void Update()
    {
        if (isFly)
        {
            UpdateFlyToBoss();
        }
    }

    void UpdateFlyToBoss()
    {
        // A boss that is gone is not read; the firecracker goes back to the pool.
        if (BossManager.Instance.currentBoss == null)
        {
            gameObject.SetActive(false);
            itemPool.Despawn(transform);
            isFly = false;
            return;
        }
        if (angleSpeed < 8)
        {
            // Grows by 0.02 per frame from 0.5 and reaches the cap of 8 after about 375 frames, so
            // the turn rate rises during the flight.
            angleSpeed += 0.02f;
        }
        Vector3 targetPos = bossOffset + bossTran.position;
        Vector3 dir = targetPos - selfTran.position;
        selfTran.up = Vector3.Lerp(selfTran.up, dir, angleSpeed * Time.deltaTime);
        selfTran.Translate(0, speed * Time.deltaTime, 0);
        if (Vector3.Distance(selfTran.position, targetPos) < 1)
        {
            gameObject.SetActive(false);
            itemPool.Despawn(transform);
            if (isRealAttack)
            {
                // The effect sits 2 units back along the player's direction from the hit point.
                SceneParticleController.Instance.PlayParticle("FX_guaiwushouji02", transform.position + PlayerController.Instance.GetPlayerDir() * -2, 1.5f, null);
                BossManager.Instance.currentBoss.BeAttack(attackBossHp);
            }
            isFly = false;
        }
    }
}
