/// <summary>
/// 怪物基类：带动画的障碍物
/// </summary>
public class MonsterBase : ObstacleBase
{
    private MonsterAnimatorManager monsterAnim;

    public override void Init()
    {
        base.Init();
        monsterAnim = GetComponentInChildren<MonsterAnimatorManager>();
        monsterAnim.Init();
    }

    //怪物跑动
    public override void PlayItemAnimation()
    {
        monsterAnim.Run();
    }

    /// <summary>
    /// A monster that hurt the player plays its attack.
    /// </summary>
    public override void GetItem()
    {
        base.GetItem();
        if (isHurtPlayer)
        {
            monsterAnim.Attack();
        }
    }

    public override void BeAttackedAnimation()
    {
        monsterAnim.BeHit();
        base.BeAttackedAnimation();
    }
}
