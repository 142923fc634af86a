/*
 * Shield pickup: plays its sound, gives the player a protect shield for GameData.protectShieldTime
 * and hides itself.
 */
using UnityEngine;

/// <summary>
/// 保护罩
/// </summary>
public class ProtectShieldProp : PropBase
{

    public override void GetItem()
    {

        // While the player is enlarged, no shield is given and the prop stays visible.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge){ return; }


        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetShield);

        PlayerController.Instance.ShowProtectShield(MonoSingletonBase<GameData>.Instance.protectShieldTime);

        HideObj();
    }
}
