using UnityEngine;
using Xunit;

public class SteerTests : RunTest
{
    /// <summary>
    /// A mouse drag from the middle of the screen, as a finger swipe.
    /// </summary>
    static void Swipe(float dx, float dy)
    {
        Input.mousePosition = new Vector3(400, 300, 0);
        Input.SetMouseButton(0, true, true, false);
        Host.Frame(GameHost.FrameTime);
        Input.mousePosition = new Vector3(400 + dx, 300 + dy, 0);
        Input.SetMouseButton(0, false, true, false);
        Host.Frame(GameHost.FrameTime);
        Input.SetMouseButton(0, false, false, true);
        Host.Frame(GameHost.FrameTime);
    }

    [Fact]
    public void KeysAndSwipesChangeLaneJumpAndSlide()
    {
        GameHost.Press(KeyCode.A);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Left, GameHost.Lane());
        Swipe(100, 5);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Center, GameHost.Lane());
        GameHost.Press(KeyCode.RightArrow);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Right, GameHost.Lane());

        GameHost.Press(KeyCode.W);
        GameHost.Wait(0.2f);
        Assert.Equal(PlayerState.Jump, Data.CurPlayerState);
        Assert.True(Player.position.y > 1);
        GameHost.Wait(1);
        Assert.Equal(PlayerState.Null, Data.CurPlayerState);
        Assert.Equal(0, Player.position.y);

        Swipe(5, -100);
        Assert.Equal(PlayerState.Roll, Data.CurPlayerState);
        GameHost.Wait(1);
        Swipe(5, 100);
        Assert.Equal(PlayerState.Jump, Data.CurPlayerState);
    }

    [Fact]
    public void NoJumpOrSlideWhileEnlargedOrOnACliff()
    {
        GameHost.Press(KeyCode.E);
        Assert.Equal(PlayerState.Enlarge, Data.CurPlayerState);
        GameHost.Press(KeyCode.W);
        Swipe(5, 100);
        GameHost.Press(KeyCode.S);
        Swipe(-5, -100);
        GameHost.Wait(0.2f);
        Assert.Equal(PlayerState.Enlarge, Data.CurPlayerState);
        Assert.Equal(0, Player.position.y);
        // Lane changes still work.
        GameHost.Press(KeyCode.A);
        GameHost.Wait(0.5f);
        Assert.Equal(LaneType.Left, GameHost.Lane());

        GameHost.Wait(5);
        Assert.Equal(PlayerState.Null, Data.CurPlayerState);
        Data.CurPlayerState = PlayerState.Cliff;
        GameHost.Press(KeyCode.UpArrow);
        GameHost.Press(KeyCode.DownArrow);
        GameHost.Wait(0.2f);
        Assert.Equal(PlayerState.Cliff, Data.CurPlayerState);
        Assert.Equal(0, Player.position.y);
    }
}
