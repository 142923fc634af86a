using PathologicalGames;
using UnityEngine;

/// <summary>
/// A run from a save that has finished the new player guide, whose prompts would pause it.
/// </summary>
public abstract class RunTest : GameTest
{
    protected RunTest()
    {
        PlayerData.Instance.SetNewPlayerToFalse();
        GameHost.Load("Game");
    }

    protected static Transform Player
    {
        get { return PlayerController.Instance.transform; }
    }

    /// <summary>
    /// Places an item from the item pool this far ahead of the runner (and this far to the right, on a straight road), as a section does.
    /// </summary>
    protected static T Put<T>(string prefab, int id, float ahead, float across = 0) where T : ItemBase
    {
        Transform item = PoolManager.Pools["ItemPool"].Spawn(prefab);
        item.position = Player.position + Player.forward * ahead + Vector3.right * across;
        T itemBase = item.GetComponent<T>();
        itemBase.Init();
        itemBase.SetData(id);
        return itemBase;
    }
}
