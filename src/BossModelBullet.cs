/*
 * Pooled projectile launched by BossModelBulletManager. StartFire captures the player's direction,
 * and Update moves it 60 units/s along that with a slight rise. It returns to the pool after 60
 * units, or on touching any Item-tagged collider, damaging it first if it is a boss.
 */
using UnityEngine;

/// <summary>
/// 道具类  道具状态机
/// </summary>
public class BossModelBullet : PropBase {
    public float attackBossHP = 5f;
    bool isFiring;
    float speed = 60f;
    float moveDis;
    float maxMoveDis = 60f;
    Transform selfTran;
    Vector3 moveDir;
    float deltaLen;

    void OnEnable() {
        selfTran = transform;
    }

    void Update() {
        if(isFiring) {
            deltaLen = speed * Time.deltaTime;
            // Adds 2 units/s along its own up axis, so over a full 60-unit flight (1 s) it rises
            // about 2 units.
            selfTran.position += moveDir * deltaLen + selfTran.up * Time.deltaTime * 2f;
            moveDis += deltaLen;
            if(moveDis > maxMoveDis) {
                Recycle();
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag.CompareTo("Item") != 0) {
            return;
        }
        BossBase boss = other.GetComponent<BossBase>();
        if (boss != null) {
            boss.BeAttack(attackBossHP);
            SceneParticleController.Instance.PlayParticle("FX_guaiwushouji03", transform.position + moveDir * -1.5f, 1.5f, null);
            Recycle();
        } else {
            // A non-boss Item still plays the effect and uses up the bullet.
            SceneParticleController.Instance.PlayParticle("FX_guaiwushouji03", transform.position + moveDir * -1.5f, 1.5f, null);
            Recycle();
        }
    }

    public void StartFire() {
        isFiring = true;
        moveDis = 0;
        moveDir = PlayerController.Instance.GetPlayerDir();
    }

    void Recycle() {
        isFiring = false;
        gameObject.SetActive(false);
        BossModelBulletManager.Instance.Recycle(transform);
    }

}
