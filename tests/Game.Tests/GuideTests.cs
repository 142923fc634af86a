using UnityEngine;
using Xunit;

public class GuideTests : GameTest
{
    static NewPlayerGuide Guide
    {
        get { return GameGuideBox.Instance.NewPlayerGuideGO.GetComponent<NewPlayerGuide>(); }
    }

    static bool Prompted
    {
        get { return GameGuideBox.Instance != null && Guide.GuideObj.activeInHierarchy && Data.IsPause; }
    }

    static bool WaitForPrompt(float seconds)
    {
        for (float t = 0; t < seconds && !Prompted; t += GameHost.FrameTime)
        {
            Host.Frame(GameHost.FrameTime);
        }
        return Prompted;
    }

    [Fact]
    public void ANewSaveGuidesTheFirstObstacleAndWaitsForTheRightSwipe()
    {
        Assert.True(WaitForPrompt(10));
        // The road block in the right lane asks for a move to the left.
        Assert.Equal(0f, Guide.arrow.localEulerAngles.z);
        float distance = Data.RunDistance;

        GameHost.Swipe("right", "GameGuideBox");
        GameHost.Wait(1);
        Assert.True(Prompted);
        Assert.Equal(distance, Data.RunDistance);

        GameHost.Swipe("left", "GameGuideBox");
        Assert.False(Data.IsPause);
        GameHost.Wait(1);
        Assert.Equal(LaneType.Left, GameHost.Lane());
        Assert.True(Data.RunDistance > distance);
        Assert.True(SingletonBase<PlayerData>.Instance.GetUIGuideState(UIGuideType.NewPlayerGuide));
    }

    [Fact]
    public void FivePromptedJumpsClearTheirObstaclesAndFinishTheGuide()
    {
        PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["ItemPool"];
        for (int i = 0; i < 5; i++)
        {
            Transform obstacle = pool.Spawn("JumpObstacle");
            obstacle.position = PlayerController.Instance.transform.position + new Vector3(0, 0, 30 + 20 * i);
            ItemBase item = obstacle.GetComponent<ItemBase>();
            item.Init();
            item.SetData(32);
        }
        for (int i = 0; i < 5; i++)
        {
            Assert.True(WaitForPrompt(3));
            Assert.Equal(270f, Guide.arrow.localEulerAngles.z);
            GameHost.Swipe("up", "GameGuideBox");
        }
        GameHost.Wait(1);
        Assert.Equal(3, Data.PlayerHP);
        Assert.False(SingletonBase<PlayerData>.Instance.GetUIGuideState(UIGuideType.NewPlayerGuide));
        Assert.False(PlayerController.Instance.newPlayerGuideCheck.activeSelf);

        GameHost.Load("Game");
        Assert.False(PlayerController.Instance.newPlayerGuideCheck.activeSelf);
    }
}
