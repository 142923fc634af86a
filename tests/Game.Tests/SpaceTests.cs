using UnityEngine;
using Xunit;

public class SpaceTests : GameTest
{
    static bool InSpace
    {
        get { return Data.isSpaceGame; }
    }

    /// <summary>
    /// Runs frames until the space stage has ended, at most the given time.
    /// </summary>
    static void WaitForReturn(float seconds)
    {
        for (float t = 0; t < seconds && InSpace; t += GameHost.FrameTime)
        {
            Host.Frame(GameHost.FrameTime);
        }
    }

    [Fact]
    public void SpacePausesTheRunCollectsCoinsAndReturns()
    {
        GameHost.Wait(1);
        GameHost.Press(KeyCode.Space);
        Assert.True(InSpace);
        Assert.True(Data.IsPause);
        float distance = Data.RunDistance;
        int coins = (int)Data.CollectCoin;
        GameHost.Wait(5);
        Assert.True(SpaceGameController.Instance.SpaceGameObj.activeSelf);
        Assert.Equal(distance, Data.RunDistance);
        Assert.True(Data.CollectCoin > coins);

        WaitForReturn(10);
        Assert.False(InSpace);
        Assert.False(Data.IsPause);
        Assert.False(SpaceGameController.Instance.SpaceGameObj.activeSelf);
        GameHost.Wait(1);
        Assert.True(Data.RunDistance > distance + 15);
    }

    [Fact]
    public void SteeringInSpaceReachesTheSideFruitForScore()
    {
        GameHost.Press(KeyCode.Space);
        GameHost.Wait(2);
        Assert.Equal(0, Data.ScoreCount);
        for (int i = 0; i < 5; i++)
        {
            Input.SetKey(KeyCode.D, false, true, false);
            Host.Frame(GameHost.FrameTime);
        }
        Assert.Equal(1.67f, SpacePlayerController.Instance.transform.localPosition.x, 2);
        GameHost.Wait(3);
        Assert.True(Data.ScoreCount >= 10);
    }

    [Fact]
    public void ASecondVisitFliesThroughTheSectionsAgain()
    {
        GameHost.Press(KeyCode.Space);
        WaitForReturn(15);
        Assert.False(InSpace);
        Assert.Equal(Vector3.zero, CreateSpaceSectionManager.Instance.transform.localPosition);

        int coins = (int)Data.CollectCoin;
        GameHost.Press(KeyCode.Space);
        // A repeated entry while in space changes nothing.
        GameHost.Press(KeyCode.Space);
        WaitForReturn(15);
        Assert.False(InSpace);
        Assert.False(Data.IsPause);
        Assert.True(Data.CollectCoin >= coins + 7);
    }
}
