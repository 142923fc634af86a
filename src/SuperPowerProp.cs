/*
 * Giant pickup: plays the aircraft sound, starts the player's enlarge state for
 * GameData.superPowerTime and hides itself.
 */
using UnityEngine;
/// <summary>
/// 巨人
/// </summary>
public class SuperPowerProp : PropBase
{

    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetAircraft);

        PlayerController.Instance.StartEnlarge(MonoSingletonBase<GameData>.Instance.superPowerTime);
        HideObj();
    }
}
