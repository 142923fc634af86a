/*
 * Monster obstacle whose animation hook is overridden to do nothing.
 */
using UnityEngine;
using AnimationOrTween;

public class HeiChiHeiObs : MonsterBase
{
    
    //播放动画
    public override void PlayItemAnimation()
    {
    }
}
