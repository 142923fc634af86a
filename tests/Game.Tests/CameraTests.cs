/*
 * Steps the game scene through waits and key presses and checks the camera rig's tilt and shake
 * and the follow point's offset from the runner. Assert.Equal with a precision rounds both values
 * to that many decimals before comparing them.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    static Transform Follow
    {
        get { return CameraFollow.Instance.transform; }
    }

    static Transform Rig
    {
        get { return CameraController.Instance.transform; }
    }

    [Fact]
    public void CameraFollowsShakesAndMovesForTheWin()
    {
        // The start tilts the camera up the whole 25 degrees, then back.
        GameHost.Wait(1);
        // One second in, the tilt is part way, between 335 and 355 degrees, which is -25 to -5.
        Assert.InRange(Rig.localEulerAngles.x, 335f, 355f);
        GameHost.Wait(1.2f);
        Assert.Equal(335f, Rig.localEulerAngles.x, 0);
        GameHost.Wait(1.8f);
        Vector3 player = PlayerController.Instance.transform.position;
        // After four seconds the follow point sits 7.5 behind and 4.2 above the runner, to two
        // decimals.
        Assert.Equal(player.z - 7.5f, Follow.position.z, 2);
        Assert.Equal(player.y + 4.2f, Follow.position.y, 2);

        GameHost.Press(KeyCode.Q);
        GameHost.Wait(0.1f);
        // Q shakes the rig sideways at once, and by 0.4 s it is back at zero.
        Assert.NotEqual(0f, Rig.localPosition.x);
        GameHost.Wait(0.3f);
        Assert.Equal(Vector3.zero, Rig.localPosition);

        GameHost.Press(KeyCode.I);
        GameHost.Wait(1.2f);
        Assert.Equal(Vector3.zero, Follow.localPosition);
        Assert.Equal(345f, Rig.localEulerAngles.x, 1);
    }
}
