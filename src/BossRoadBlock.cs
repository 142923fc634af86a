/*
 * Road block hidden until its first pickup. With no boss active it just hides; otherwise it shows
 * its children and drops from 4 units above into place over 0.2 s with DOTween. isTouch ignores
 * later pickups until Init resets it.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 道具类  道具状态机
/// </summary>
public class BossRoadBlock : PropBase {
    private bool isTouch = false;

    public override void Init() {
        base.Init();
        for(int i =0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        isTouch = false;
    }

    public override void GetItem() {
        if(isTouch) {
            return;
        }
        isTouch = true;
        if (SingletonBase<BossManager>.Instance.currentBoss == null) {
            gameObject.SetActive(false);
            return;
        }

        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(true);
        }

        Vector3 targetPos = transform.position;
        transform.position = targetPos + new Vector3(0, 4f, 0);
        transform.DOMove(targetPos, 0.2f);
    }
}
