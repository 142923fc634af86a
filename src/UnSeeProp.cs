/*
 * Marker used on boss levels that hides its children at init and waits for BossManager's dead big
 * boss to come within 30 units. It then spawns the prop named by propType from ItemPool at its own
 * position and under its own parent, initialises it, and tweens it down from 16 units above before
 * deactivating itself. If there is no dead big boss, it deactivates at once.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

/// <summary>
/// 只有切光 这个是在boss层 才会用到的道具
/// </summary>
public class UnSeeProp : PropBase
{
    private SpawnPool itemPool;

    /// <summary>
    /// 类型 
    /// </summary>
    public PropType propType;

    private bool isChanged;

    private Transform selfTran;

    private Transform bossTran;

    /// <summary>
    /// Each member name must match a prefab in ItemPool, because the spawn looks the prefab up with
    /// propType.ToString().
    /// </summary>
    public enum PropType
    {
        CoinProp=0,
        CoinBagProp,
        GoldBrickProp,
        LeafProp,
        FlowerProp
    }


    public override void Init()
    {
        base.Init();
        
        itemPool = PoolManager.Pools["ItemPool"];
        selfTran = transform;
        isChanged = false;


        //所有道具全部隐藏 为了方便 动态变化 以及 客户端策划编辑
        for (int i = 0; i < transform.childCount; i++)
        {
            // Children serve only for editing; the visible prop is the one spawned later.
            transform.GetChild(i).gameObject.SetActive(false);
        }

    }

    void Update()
    {
        if (null == SingletonBase<BossManager>.Instance.deadBigBoss)
        {
            gameObject.SetActive(false);
            return;
        }

        // isChanged makes the spawn happen only once, even within the frame that sets it.
        if (!isChanged && Vector3.Distance(SingletonBase<BossManager>.Instance.deadBigBoss.transform.position, selfTran.position) < 30)
        {

            isChanged = true;

            string propName = propType.ToString();

            Transform propTran = itemPool.Spawn(propName);

            propTran.parent = selfTran.parent;

            propTran.position = selfTran.position;


            PropBase newProp = propTran.GetComponent<PropBase>();
            newProp.Init();
            // Init runs before SetData so the new prop's absorb flag is cleared, and SetData
            // reloads its amounts from its own id.
            newProp.SetData(newProp.id);


            //从上往下飞
            propTran.DOMove(selfTran.position + new Vector3(0f, 16f, 0f), 0.5f).From().SetEase(Ease.Linear).OnComplete(Complete);
            
            // The tween just above uses From(), so the new prop falls from 16 units above to this
            // spot in 0.5 s, and Complete then fires.
            gameObject.SetActive(false);

        }

    }

    void Complete()
    {
        // The particle uses this marker's position, which is where the spawned prop lands.
        SceneParticleController.Instance.PlayParticle("FX_jifen01", transform.position, 1f);
    }
}
