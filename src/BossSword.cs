/*
 * A sword obstacle that follows a two-step DOTween sequence and pauses with the game through
 * GameData's state event.
 */
using UnityEngine;
using DG.Tweening;

public class BossSword : ObstacleBase
{
    Sequence seq;
    public override void Init()
    {
        SetData(id);
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
    }

    public override void GetItem()
    {
        base.GetItem();
        transform.DOKill();
        Complete();
    }

    public void FlyToPlayer(Vector3 pos,float len)
    {
        seq = DOTween.Sequence();
        // The sword takes 0.4 seconds to reach pos, then 4 seconds to travel len further along z
        // before Complete runs.
        seq.Append(transform.DOMove(pos, 0.4f, false));        
        pos.z += len;
        seq.Append(transform.DOMove(pos, 4).OnComplete(Complete));
    }

    void Complete()
    {
        // A sword already recycled returns here, so a hit followed by the tween's callback
        // despawns it and unsubscribes only once.
        if (!this.gameObject.activeInHierarchy)
            return;
        gameObject.SetActive(false);
        transform.DOKill();
        PathologicalGames.SpawnPool itemPool = PathologicalGames.PoolManager.Pools["ItemPool"];
        itemPool.Despawn(transform);

        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
    }

    void OnPauseEvent(bool ispause,bool isgameend)
    {
        if (ispause)
        {
            seq.Pause();
        }
        else
        {
            seq.Play();
        }
    }
}
