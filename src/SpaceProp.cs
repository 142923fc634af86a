/*
 * Space pickup: plays the aircraft sound, switches the game into space through SpaceGameController
 * and hides itself.
 */
using UnityEngine;

/// <summary>
/// 太空道具
/// </summary>
public class SpaceProp : PropBase {
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetAircraft);

        SpaceGameController.Instance.EnterSpace();
        HideObj();
    }
}
