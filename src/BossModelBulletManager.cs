/*
 * Runs the player's boss-mode shooting. StartFire (re)starts a coroutine that plays a sound, calls
 * HuluFly(true) and waits 1.6 s. While unpaused, it then spawns a BossModelBullet from ItemPool at
 * this object's position and facing every fireInterval. StopFire stops the coroutine and undoes
 * the flight, particle and shooting sound. The pool is fetched in Start, so firing needs Start to
 * have run first.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 状态机
/// </summary>
public class BossModelBulletManager : MonoBehaviour {
    public static BossModelBulletManager Instance = null;

    PathologicalGames.SpawnPool itemPool;

    float fireTimeCal;
    float fireTime;
    float fireInterval = 0.1f;

    public bool isFiring = false;

    void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
    }

    public void StartFire () {
        // Starting at the interval makes the first bullet spawn on the first unpaused frame after
        // the 1.6 s wait.
        fireTimeCal = fireInterval;
        // Stopping first makes a repeat call restart the sequence instead of running two
        // coroutines.
        StopCoroutine("IEFire");
        StartCoroutine("IEFire");
        isFiring = true;
    }

    public void StopFire() {
        StopCoroutine("IEFire");
        PlayerController.Instance.HuluFly(false);
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.HuLuFly);
        isFiring = false;
        AudioManger.Instance.StopSound(AudioManger.SoundName.Shoot);
    }

    IEnumerator IEFire() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CallHuLu);
        PlayerController.Instance.HuluFly(true);
        
        yield return new WaitForSeconds(1.6f);
        
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.HuLuFly, false, 0f);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Shoot);
        while(true) {
            while(MonoSingletonBase<GameData>.Instance.IsPause) {
                yield return 0;
            }
            fireTime -= Time.deltaTime;
            fireTimeCal += Time.deltaTime;
            // The timer resets to zero rather than carrying over, so at 25 fps (0.04 s frames) a
            // bullet spawns every third frame, 0.12 s apart.
            if(fireTimeCal > fireInterval) {
                fireTimeCal = 0;
                Transform bulletTran = itemPool.Spawn("BossModelBullet");
                bulletTran.position = transform.position;
                bulletTran.forward = transform.forward;
                BossModelBullet bullet = bulletTran.GetComponent<BossModelBullet>();
                bullet.StartFire();
            }
            yield return 0;
        }
    }

    public void Recycle(Transform bulletTran) {
        itemPool.Despawn(bulletTran);
    }
}
