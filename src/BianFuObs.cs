/*
 * Monster obstacle whose animation hook is overridden to do nothing.
 */
using UnityEngine;

public class BianFuObs : MonsterBase
{
    //播放动画
    public override void PlayItemAnimation()
    {
    }
}
