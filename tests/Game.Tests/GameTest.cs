using System;
using PathologicalGames;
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
        UnityEngine.Random.InitState(1);
        GlobalConst.ShowBoxType = UIBoxType.MainInterface;
        GameHost.Start();
    }

    protected static GameData Data
    {
        get { return GameData.Instance; }
    }

    protected static PlayerData Player
    {
        get { return PlayerData.Instance; }
    }

    protected static int Coins
    {
        get { return Player.GetItemNum(PlayerData.ItemType.Coin); }
    }

    protected static Transform Runner
    {
        get { return PlayerController.Instance.transform; }
    }

    /// <summary>
    /// Places an item from the item pool this far ahead of the runner (and this far to the right, on a straight road), as a section does.
    /// </summary>
    protected static T Put<T>(string prefab, int id, float ahead, float across = 0) where T : ItemBase
    {
        Transform item = PoolManager.Pools["ItemPool"].Spawn(prefab);
        item.position = Runner.position + Runner.forward * ahead + Vector3.right * across;
        T itemBase = item.GetComponent<T>();
        itemBase.Init();
        itemBase.SetData(id);
        return itemBase;
    }

    /// <summary>
    /// Runs frames until the condition holds, at most the given time; whether it holds.
    /// </summary>
    protected static bool WaitFor(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds && !condition(); t += GameHost.FrameTime)
        {
            Host.Frame(GameHost.FrameTime);
        }
        return condition();
    }
}
