/*
 * Magnet pickup: plays its sound, starts the player's magnet for GameData.magnetTime and hides
 * itself, without the shared reward.
 */
using UnityEngine;


/// <summary>
/// 磁铁
/// </summary>
public class MagnetProp : PropBase
{

    public override void GetItem()
    {


        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetMagnet);

        PlayerController.Instance.StartMagnet(MonoSingletonBase<GameData>.Instance.magnetTime);

        HideObj();
    }

}
