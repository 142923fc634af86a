/*
 * On pickup, hides itself and turns on boss mode: it sets BossManager's flag, swaps the boss-mode
 * button for the boss hint and stops the player's must-kill state.
 */
using UnityEngine;

/// <summary>
/// 道具类  道具状态机
/// </summary>
public class BossEnterTipsProp : PropBase {

    public override void Init() {
        base.Init();
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public override void GetItem() {
        HideObj();

        SingletonBase<BossManager>.Instance.isBossModel = true;
        PlayerUI.Instance.HideBossModelButton();
        PlayerUI.Instance.ShowBossHint();
        PlayerController.Instance.StopMustKill();
    }

}
