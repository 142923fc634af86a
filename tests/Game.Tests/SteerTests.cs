/*
 * Each test runs under RunTest and drives the runner through GameHost key presses and swipes.
 * After short waits it checks the lane, the PlayerState and the runner's height.
 */
using UnityEngine;
using Xunit;

public class SteerTests : RunTest
{
    [Fact]
    public void KeysAndSwipesChangeLaneJumpAndSlide()
    {
        // A, a right swipe and RightArrow each move one lane: left, back to center, then right.
        GameHost.Press(KeyCode.A);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Left, GameHost.Lane());
        GameHost.Swipe("right");
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Center, GameHost.Lane());
        GameHost.Press(KeyCode.RightArrow);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Right, GameHost.Lane());

        // W lifts the runner above 1 within 0.2 seconds. A further second brings the runner back
        // to 0 with the state Null.
        GameHost.Press(KeyCode.W);
        GameHost.Wait(0.2f);
        Assert.Equal(PlayerState.Jump, Data.CurPlayerState);
        Assert.True(Runner.position.y > 1);
        GameHost.Wait(1);
        Assert.Equal(PlayerState.Null, Data.CurPlayerState);
        Assert.Equal(0, Runner.position.y);

        // A down swipe sets Roll at once; after the roll, an up swipe jumps.
        GameHost.Swipe("down");
        Assert.Equal(PlayerState.Roll, Data.CurPlayerState);
        GameHost.Wait(1);
        GameHost.Swipe("up");
        Assert.Equal(PlayerState.Jump, Data.CurPlayerState);
    }

    [Fact]
    public void NoJumpOrSlideWhileEnlargedOrOnACliff()
    {
        // E enlarges the runner, and every jump or slide input that follows, by key or by swipe,
        // is ignored, leaving the state Enlarge and the height at 0.
        GameHost.Press(KeyCode.E);
        Assert.Equal(PlayerState.Enlarge, Data.CurPlayerState);
        GameHost.Press(KeyCode.W);
        GameHost.Swipe("up");
        GameHost.Press(KeyCode.S);
        GameHost.Swipe("down");
        GameHost.Wait(0.2f);
        Assert.Equal(PlayerState.Enlarge, Data.CurPlayerState);
        Assert.Equal(0, Runner.position.y);
        // Lane changes still work.
        GameHost.Press(KeyCode.A);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Left, GameHost.Lane());

        // Enlarge lapses within 5 seconds. Cliff is then set directly, and the up and down arrows
        // leave it unchanged.
        GameHost.Wait(5);
        Assert.Equal(PlayerState.Null, Data.CurPlayerState);
        Data.CurPlayerState = PlayerState.Cliff;
        GameHost.Press(KeyCode.UpArrow);
        GameHost.Press(KeyCode.DownArrow);
        GameHost.Wait(0.2f);
        Assert.Equal(PlayerState.Cliff, Data.CurPlayerState);
        Assert.Equal(0, Runner.position.y);
    }
}
