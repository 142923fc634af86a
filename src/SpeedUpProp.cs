/*
 * Speed-up pickup: plays the speed-up sound and starts the player's speed-up for
 * GameData.speedUpTime, with its animation hook turned off.
 */
using UnityEngine;

/// <summary>
/// 加速狗狗
/// </summary>
public class SpeedUpProp : PropBase
{
    public override void GetItem()
    {
        // Neither base.GetItem nor HideObj is called, so the prop stays active and gives no table
        // reward.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.SpeedUp);
        PlayerController.Instance.StartSpeedUp(MonoSingletonBase<GameData>.Instance.speedUpTime);
    }

    //播放动画
    public override void PlayItemAnimation()
    {
        
    }

    public override void Reset()
    {
        base.Reset();
    }
}
