/*
 * A track prop that, when picked up, hides itself and passes its attack type and lane list to the
 * current boss's Attack. Shortly after Init it also hides itself if no boss is active.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class BossAttackPoint : PropBase {
	public enum AttackType {
        Sword,
        Stone,
        Saw,
        AxeHorizontal,
        AxeVertical,
        AxeHorizontalAndVertical,
    }

    public List<int> attackLane;
    public AttackType attackType;

    public override void Init() {
        base.Init();
        transform.GetChild(0).gameObject.SetActive(false);
        // The boss check runs 0.3 s after Init, not at once, so a boss registered within that
        // window keeps this point visible.
        Invoke("CheckHide", 0.3f);
        
    }

    void CheckHide() {
        if(SingletonBase<BossManager>.Instance.currentBoss == null) {
            gameObject.SetActive(false);
            return;
        }
    }

	public override void GetItem() {
        gameObject.SetActive(false);
        if (SingletonBase<BossManager>.Instance.currentBoss != null) {
            SingletonBase<BossManager>.Instance.currentBoss.Attack(attackType, attackLane);
        }
    }
}
