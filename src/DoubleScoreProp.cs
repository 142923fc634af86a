/*
 * Pickup that applies the shared reward, turns on GameData's item double-score state and hides
 * itself.
 */
using UnityEngine;

/// <summary>
/// 双倍加分
/// </summary>
public class DoubleScoreProp : PropBase {

    public override void GetItem()
    {
        base.GetItem();

        MonoSingletonBase<GameData>.Instance.IsItemDoubleScoreState = true;

        HideObj();
    }
}
