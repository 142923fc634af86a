/*
 * Plays the coin sound and pickup particle, then hides; base GetItem is skipped, so no coin, score
 * or energy is added.
 */
using UnityEngine;

public class SpaceCoinBagProp : SpacePropBase {
    public override void Init() {
        base.Init();
    }

    public override void GetItem() {

        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetCoin);
        SpacePlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetSpaceCoin, true, 1f);
        HideObj();
    }

    public override void PlayItemAnimation() {
    }

    public override void Reset() {
        base.Reset();
    }
}
