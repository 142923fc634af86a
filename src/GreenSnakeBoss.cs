/*
 * A boss whose Attack plays its attack animation and then throws either one saw or a row of three
 * stones; other attack types only animate. The stones spawn across lanes -1 to 1 as children of
 * the boss and rise 1 unit. They then slide away in local space while BossUI starts the numbered
 * target sequence for them.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;
using System.Collections.Generic;

public class GreenSnakeBoss : BossBase
{
    public override void Init()
    {
        base.Init();
    }

    public override void Attack(BossAttackPoint.AttackType attackType, List<int> laneList)
    {
        bossAnimation.AttackAction();
        switch (attackType)
        {
            case BossAttackPoint.AttackType.Stone:
                StartCoroutine(LaunchStone());
                break;
            case BossAttackPoint.AttackType.Saw:
                LaunchSaw();
                break;
        }
    }

    void LaunchSaw()
    {
        Transform bossSaw = itemPool.Spawn("BossSaw");
        bossSaw.gameObject.SetActive(true);
        // The saw starts half a unit up and one unit in front of the boss on -z.
        bossSaw.position = transform.position + new Vector3(0, 0.5f, -1);
        BossSaw saw = bossSaw.GetComponent<BossSaw>();
        saw.Init();
        saw.FlyToPlayer();
    }

    IEnumerator LaunchStone()
    {
        List<BossStone> stoneList = new List<BossStone>();
        for (int lane = -1; lane < 2; lane++)
        {
            Transform bossStone = itemPool.Spawn("BossStone");
            bossStone.parent = this.transform;
            bossStone.gameObject.SetActive(true);
            // Lanes -1, 0 and 1 give x offsets of -1.7, 0 and 1.7; the list order matches the
            // lanes, so BossUI target i labels stone i.
            bossStone.position = transform.position + new Vector3(1.7f * lane, 0, -1);
            bossStone.DOLocalMoveY(bossStone.localPosition.y + 1, 0.3f);
            BossStone stone = bossStone.GetComponent<BossStone>();
            stone.Init();
            stoneList.Add(stone);
        }
        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < stoneList.Count; i++)
        {
            int lane = i - 1;
            stoneList[i].transform.DOLocalMove(new Vector3(1.7f * lane, 0, -50), 6).SetEase(Ease.Linear);
        }
        BossUI.Instance.StartStoneTarget(stoneList);
    }
}
