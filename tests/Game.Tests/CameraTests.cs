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
        GameHost.Wait(2);
        Vector3 player = PlayerController.Instance.transform.position;
        Assert.Equal(player.z - 7.5f, Follow.position.z, 2);
        Assert.Equal(player.y + 4.2f, Follow.position.y, 2);

        GameHost.Press(KeyCode.Q);
        Assert.NotEqual(0f, Rig.localPosition.x);
        GameHost.Wait(0.4f);
        Assert.Equal(Vector3.zero, Rig.localPosition);

        GameHost.Press(KeyCode.I);
        GameHost.Wait(1.2f);
        Assert.Equal(Vector3.zero, Follow.localPosition);
        Assert.Equal(345f, Rig.localEulerAngles.x, 1);
    }
}
