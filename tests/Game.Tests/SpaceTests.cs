/*
 * The Space key starts the space mini-game during a run. While it lasts, the run is paused with
 * its distance frozen as coins and score are collected. Once the mini-game ends on its own, the
 * run resumes.
 */
using UnityEngine;
using Xunit;

public class SpaceTests : GameTest
{
    [Fact]
    public void SpacePausesTheRunCollectsCoinsAndReturns()
    {
        GameHost.Wait(1);
        GameHost.Press(KeyCode.Space);
        Assert.True(Data.isSpaceGame);
        Assert.True(Data.IsPause);
        float distance = Data.RunDistance;
        int coins = (int)Data.CollectCoin;
        GameHost.Wait(5);
        Assert.True(SpaceGameController.Instance.SpaceGameObj.activeSelf);
        Assert.Equal(distance, Data.RunDistance);
        Assert.True(Data.CollectCoin > coins);

        // The mini-game is given up to 10 seconds to end. A second of running afterwards then adds
        // more than 15 to the distance.
        Assert.True(WaitFor(() => !Data.isSpaceGame, 10));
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
            // D is held for five frames, each advanced directly through Host.Frame, which moves
            // the space player to x 1.67, in reach of the side fruit.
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
        Assert.True(WaitFor(() => !Data.isSpaceGame, 15));
        // After the first visit the space section manager is back at local position zero, so a
        // second visit flies its sections from the start.
        Assert.Equal(Vector3.zero, CreateSpaceSectionManager.Instance.transform.localPosition);

        int coins = (int)Data.CollectCoin;
        GameHost.Press(KeyCode.Space);
        // A repeated entry while in space changes nothing.
        GameHost.Press(KeyCode.Space);
        Assert.True(WaitFor(() => !Data.isSpaceGame, 15));
        Assert.False(Data.IsPause);
        // The second visit still yields at least 7 more coins.
        Assert.True(Data.CollectCoin >= coins + 7);
    }
}
