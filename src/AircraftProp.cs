/*
 * Aircraft pickup: plays the aircraft sound, starts the player's flight for a duration taken from
 * GameData, and hides itself.
 */
using UnityEngine;

public class AircraftProp : PropBase
{
    /// <summary>
    /// 是否是 普通飞行 状态
    /// </summary>
    public bool isCommonSkyRoad;
    /// <summary>
    /// 获取道具
    /// </summary>
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetAircraft);
        // isCommonSkyRoad picks commonAircraftTime over aircraftTime; base.GetItem is not called,
        // so no table coin, score or energy is awarded.
        if (isCommonSkyRoad)
        {
            PlayerController.Instance.StartFly(MonoSingletonBase<GameData>.Instance.commonAircraftTime);
        }
        else
        {
            PlayerController.Instance.StartFly(MonoSingletonBase<GameData>.Instance.aircraftTime);
        }
        HideObj();
    }
}
