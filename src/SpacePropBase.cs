/*
 * Shared base for space collectibles. SetData loads the coin, score and energy amounts for an item
 * id. GetItem reports the pickup for daily missions, plays its sound and adds the amounts to
 * GameData, with coin and score gains each doubled independently at random. UseAbsorbAnim pulls an
 * active, absorbable prop toward a target and collects it on arrival or after 0.8s.
 */
using UnityEngine;
using System.Collections;

public abstract class SpacePropBase : ItemBase
{
    public Animation propAnim;
    public ParticleSystem propPS;
    [HideInInspector]
    public int addCoin;
    [HideInInspector]
    public int addScore;
    [HideInInspector]
    public int addPower;

    public bool isCanBeAbsorb = true;

    private int coinDouble = 1;
    private int scoreDouble = 1;

    public override void SetData(int id) {
        base.SetData(id);
        addCoin = ItemData.Instance.GetAddCoin(id);
        addScore = ItemData.Instance.GetAddScore(id);
        addPower = ItemData.Instance.GetAddPower(id);
    }

    public override void Init() {
    }

    public override void GetItem() {
        ItemHelpManager.Instance.DailyMissionCheck(itemType);
        ItemHelpManager.Instance.PlaySound(id);
        if (addCoin > 0) {
            // A roll below coinDoubleRate doubles the gain; e.g. addCoin 5 with CoinMultiple 2
            // adds 10, or 20 when doubled.
            if (Random.Range(0f, 1f) >= GameData.Instance.coinDoubleRate) { coinDouble = 1; }
            else { coinDouble = 2; }
            GameData.Instance.CollectCoin += addCoin * GameData.Instance.CoinMultiple * coinDouble;
        }
        if (addScore > 0) {
            // Same roll for score, independent of the coin roll.
            if (Random.Range(0f, 1f) >= GameData.Instance.scoreDoubleRate) { scoreDouble = 1; }
            else { scoreDouble = 2; }
            GameData.Instance.ScoreCount += addScore * GameData.Instance.ScoreMultiple * scoreDouble;
        }
        if (addPower > 0) {
            GameData.Instance.CurEnergyNum += addPower;
        }
    }

    public override void TriggerItemAnimation() {

    }

    public override void PlayItemAnimation() {
        if (propAnim != null) {
            propAnim.Play();
        }
        if (propPS != null) {
            propPS.Play();
        }
    }

    public override void Reset() {
        // Clears the inherited absorb flag so a reused prop can be absorbed again.
        isUseAbsorbing = false;
        if (propAnim != null) {
            propAnim.Stop();
        }
        if (propPS != null) {
            propPS.Stop();
        }
    }

    protected virtual void HideObj() {
        gameObject.SetActive(false);
    }


    public override void UseAbsorbAnim(Transform target) {
        // Props marked non-absorbable are left in place.
        if(!isCanBeAbsorb)
            return;

        if (gameObject.activeInHierarchy) {
            StartCoroutine(UseAbsorb(target));
        }
    }

    IEnumerator UseAbsorb(Transform target) {
        float runspeedDelta = 0.5f;
        bool isLoop = true;
        float starttime = Time.time;
        while (isLoop) {
            // The blend factor is elapsed/0.8*0.5, reaching 0.5 at 0.8s; since each step starts
            // from the current position, the prop closes in faster over time.
            transform.position = Vector3.Lerp(transform.position, target.position, (Time.time - starttime) / 0.8f * runspeedDelta);
            Vector3 dis = transform.position - target.position;
            // Ends when within about 1.41 units (squared distance under 2) or after 0.8s, then
            // collects once through the overridable GetItem.
            if (dis.sqrMagnitude < 4 * runspeedDelta || Time.time - starttime > 0.8f) {
                isLoop = false;
                GetItem();
            }
            yield return null;
        }
    }
}
