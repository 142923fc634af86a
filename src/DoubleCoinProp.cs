/*
 * Pickup that applies the shared reward, turns on GameData's item double-coin state and hides
 * itself.
 */
using UnityEngine;

/// <summary>
/// 金币双倍
/// </summary>
public class DoubleCoinProp : PropBase {


    public override void GetItem()
    {
        base.GetItem();



        MonoSingletonBase<GameData>.Instance.IsItemDoubleCoinState = true;

        HideObj();
    }

}
