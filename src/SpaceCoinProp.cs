/*
 * Grants the base rewards, shows the pickup particle, then hides the prop.
 */
using UnityEngine;

public class SpaceCoinProp : SpacePropBase {

    public override void GetItem() {
        base.GetItem();
        SpacePlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetSpaceCoin, true, 1f);
        HideObj();
    }

}
