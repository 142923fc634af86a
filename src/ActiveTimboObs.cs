/*
 * Shows the obstacle with its idle clip looping and switches to the attack clip when it is
 * triggered.
 */
using UnityEngine;

public class ActiveTimboObs : ObstacleBase
{
    public Animation anim;

    public override void Init()
    {
        base.Init();
        anim.Play("idle");
    }

    public override void TriggerItemAnimation()
    {
        anim.Play("attack");
    }

    public override void Reset()
    {
        base.Reset();
    }
}
