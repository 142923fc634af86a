using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new save in the game scene that the start builds, with the level running.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Random.InitState(1);
        GlobalConst.ShowBoxType = UIBoxType.MainInterface;
        GameHost.Start();
    }

    protected static GameData Data
    {
        get { return GameData.Instance; }
    }
}
