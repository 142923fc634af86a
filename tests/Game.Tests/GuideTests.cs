/*
 * Follows the new player guide on a fresh save. The run pauses at a prompted obstacle until the
 * matching swipe comes, and afterwards the guide's saved state and its check object are read.
 */
using Xunit;

public class GuideTests : GameTest
{
    static NewPlayerGuide Guide
    {
        get { return GameGuideBox.Instance.NewPlayerGuideGO.GetComponent<NewPlayerGuide>(); }
    }

    static bool Prompted
    {
        // The instance check comes first, so Guide is never read through a missing box. A prompt
        // means the guide object is showing and the run is paused.
        get { return GameGuideBox.Instance != null && Guide.GuideObj.activeInHierarchy && Data.IsPause; }
    }

    [Fact]
    public void ANewSaveGuidesTheFirstObstacleAndWaitsForTheRightSwipe()
    {
        Assert.True(WaitFor(() => Prompted, 10));
        // The road block in the right lane asks for a move to the left.
        Assert.Equal(0f, Guide.arrow.localEulerAngles.z);
        float distance = Data.RunDistance;

        GameHost.Swipe("right", "NewPlayerGuide");
        GameHost.Wait(1);
        Assert.True(Prompted);
        // A wrong swipe keeps the prompt up and the run paused, so the distance does not change.
        Assert.Equal(distance, Data.RunDistance);

        GameHost.Swipe("left", "NewPlayerGuide");
        Assert.False(Data.IsPause);
        GameHost.Wait(1);
        Assert.Equal(LaneType.Left, GameHost.Lane());
        Assert.True(Data.RunDistance > distance);
        Assert.True(Player.GetUIGuideState(UIGuideType.NewPlayerGuide));
    }

    [Fact]
    public void FivePromptedJumpsClearTheirObstaclesAndFinishTheGuide()
    {
        for (int i = 0; i < 5; i++)
        {
            // Places five jump obstacles at 30, 50, 70, 90 and 110 ahead, and each one raises its
            // own prompt.
            Put<ItemBase>("JumpObstacle", 32, 30 + 20 * i);
        }
        for (int i = 0; i < 5; i++)
        {
            Assert.True(WaitFor(() => Prompted, 3));
            Assert.Equal(270f, Guide.arrow.localEulerAngles.z);
            GameHost.Swipe("up", "NewPlayerGuide");
        }
        GameHost.Wait(1);
        // Every jump cleared its obstacle, so HP is still 3.
        Assert.Equal(3, Data.PlayerHP);
        Assert.False(Player.GetUIGuideState(UIGuideType.NewPlayerGuide));
        Assert.False(PlayerController.Instance.newPlayerGuideCheck.activeSelf);

        GameHost.Load("Game");
        Assert.False(PlayerController.Instance.newPlayerGuideCheck.activeSelf);
    }
}
