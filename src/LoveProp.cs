/*
 * Life pickup: plays its sound, adds one HP through GameData and hides itself, without the shared
 * PropBase reward.
 */
using UnityEngine;

/// <summary>
/// 生命道具
/// </summary>
public class LoveProp : PropBase {

    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetLove);

        MonoSingletonBase<GameData>.Instance.AddPlayerHP(1f);
        HideObj();
    }
}
