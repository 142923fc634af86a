using UnityEngine;
using Xunit;

public class BossTests : RunTest
{
    static BossBase Boss
    {
        get { return BossManager.Instance.currentBoss; }
    }

    /// <summary>
    /// Runs level 1 until the boss of section 1006 stands ahead, closing the level gift box if it opens.
    /// </summary>
    static void RunToBoss()
    {
        for (int i = 0; i < 80 && (Boss == null || Boss.transform.position.z - Runner.position.z > 110); i++)
        {
            GameHost.Wait(1);
            if (GameObject.Find("LevelGiftBox") != null)
            {
                GameHost.Click("LevelGiftBox", "CloseOnClick");
            }
        }
        Assert.NotNull(Boss);
    }

    static bool MarkersShown()
    {
        return BossUI.Instance.stoneTargetList[0].gameObject.activeSelf;
    }

    [Fact]
    public void BossWaitsFollowsAndDiesGivingMagnetAndRewardSection()
    {
        RunToBoss();
        BossBase boss = Boss;
        Assert.Equal(BossBase.State.Waiting, boss.bossState);
        Assert.True(WaitFor(MarkersShown, 8));
        Assert.Equal(BossBase.State.Following, boss.bossState);
        Assert.InRange(boss.transform.position.z - Runner.position.z, 30f, 45f);

        // The stones come back when the markers are tapped in their order.
        Transform[] stones = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            stones[i] = BossUI.Instance.stoneTargetList[i].bossStoneTran;
        }
        for (int index = 1; index <= 3; index++)
        {
            GameHost.Click("BossUI", "TargetOnClick", index);
        }
        Assert.False(MarkersShown());
        Assert.True(WaitFor(() => !stones[0].gameObject.activeSelf && !stones[1].gameObject.activeSelf && !stones[2].gameObject.activeSelf, 4));

        // The firecrackers of the section hit it; the second one kills it.
        Assert.True(WaitFor(() => Boss == null, 8));
        Assert.Equal(0, boss.curHp);
        Assert.Equal(0, boss.hpProgress.progress);
        Assert.True(Data.isMagnet);
        GameHost.Wait(0.5f);
        Assert.NotNull(GameObject.Find("UnSeeProp"));
        GameHost.Wait(19);
        Assert.True(Data.isMagnet);
        GameHost.Wait(1.5f);
        Assert.False(Data.isMagnet);
    }

    [Fact]
    public void AWrongMarkerEndsTheRoundAndTheStonesStay()
    {
        RunToBoss();
        Assert.True(WaitFor(MarkersShown, 8));
        Transform stone = BossUI.Instance.stoneTargetList[0].bossStoneTran;
        GameHost.Click("BossUI", "TargetOnClick", 2);
        Assert.False(MarkersShown());
        Assert.True(BossUI.Instance.bossStoneTargetComplete);
        GameHost.Wait(1);
        Assert.True(stone.gameObject.activeSelf);
    }

    [Fact]
    public void StonesHitARunnerWhoTapsNoMarkerAndTheSpeedUpSendsTheSawBack()
    {
        RunToBoss();
        GameHost.Press(KeyCode.A);
        // Off the firecrackers' lane the boss lives on, and the stone in the runner's lane reaches it.
        Assert.True(WaitFor(() => Data.PlayerHP == 2, 10));
        Transform stone = BossUI.Instance.stoneTargetList[0].bossStoneTran;
        GameHost.Wait(0.1f);
        GameHost.Press(KeyCode.J);
        GameHost.Press(KeyCode.D);
        Assert.True(PlayerController.Instance.isBossModelSpeedUp);
        GameHost.Wait(0.2f);
        Assert.True(CameraFollow.Instance.transform.localPosition.z < -12);

        Assert.True(WaitFor(() => Boss.curHp < Boss.maxHp, 4));
        Assert.Equal(5, Boss.curHp);
        Assert.Equal(0.5f, Boss.hpProgress.progress);
        Assert.False(PlayerController.Instance.isBossModelSpeedUp);
        Assert.Equal(2, Data.PlayerHP);
        // The camera comes back behind the runner and shakes again; the stone has passed and is recycled.
        GameHost.Wait(1);
        Assert.Equal(-7.5f, CameraFollow.Instance.transform.localPosition.z, 1);
        GameHost.Press(KeyCode.Q);
        GameHost.Wait(0.1f);
        Assert.NotEqual(0f, CameraController.Instance.transform.localPosition.x);
        Assert.False(stone.gameObject.activeSelf);
    }

    [Fact]
    public void ARevivedRunnerFiresTheGourdAtTheBoss()
    {
        RunToBoss();
        Assert.True(WaitFor(() => Boss.bossState == BossBase.State.Following, 8));
        GameHost.Press(KeyCode.X);
        GameHost.Click("GameRebornBox", "RebornOnClick");
        GameHost.Click("GameGuideBox", "CloseOnClick");
        Assert.True(BossModelBulletManager.Instance.isFiring);
        Assert.True(WaitFor(() => Boss.curHp < Boss.maxHp, 3));
    }
}
