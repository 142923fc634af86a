/*
 * Keeps the player's save in PlayerPrefs through a SingletonBase singleton, and every getter falls
 * back to a default when its key has never been written. Item counts are stored under "Item_" plus
 * the ItemType name, and writing a power-up count raises that item's change event with the new
 * count. Owned characters and pets are stored as comma-separated id strings, with one id per type,
 * and flags are stored as the ints 1 or 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家存档. Every value lives in PlayerPrefs under its own key, so the save lasts between runs;
/// SaveData writes them out. A new save owns the first character and pet at level 1 (id 101),
/// plays level 1 in XunBao mode and has some coins.
/// </summary>
public class PlayerData : SingletonBase<PlayerData>
{
    /// <summary>
    /// Each name forms a PlayerPrefs key, such as "Item_Magnet", and RewardData.GetItemType parses
    /// these names, so renaming a member loses its stored count and breaks those lookups.
    /// </summary>
    public enum ItemType
    {
        Coin,
        Jewel,
        Strength,
        Score,
        ColorEgg,
        Apple,
        Pear,
        Banana,
        Grape,
        Radish,
        Magnet,
        ProtectShield,
        SuperPower,
        Aircraft,
        DoubleCoin,
        DoubleScore
    }

    /// <summary>
    /// XunBao is the level mode, WuJin the endless mode, TiaoZhan the challenge mode.
    /// </summary>
    public enum GameMode
    {
        XunBao,
        WuJin,
        TiaoZhan
    }

    /// <summary>
    /// This event and the next five are raised by SetItemNum, and so also by AddItemNum and
    /// ReduceItemNum, with the new count. They are the only item events.
    /// </summary>
    public event System.Action<int> MagnetChangeEvent;
    public event System.Action<int> ShieldChangeEvent;
    public event System.Action<int> SuperPowerChangeEvent;
    public event System.Action<int> AircraftChangeEvent;
    public event System.Action<int> DoubleCoinChangeEvent;
    public event System.Action<int> DoubleScoreChangeEvent;
    /// <summary>
    /// Raised with the id after UpdateModelState has stored it. UpdatePetChangeEvent does the same
    /// for UpdatePetState.
    /// </summary>
    public event System.Action<int> UpdateModelChangeEvent;
    public event System.Action<int> UpdatePetChangeEvent;

    public void SaveData()
    {
        // The setters only change PlayerPrefs in memory. This call writes them to disk, which
        // otherwise happens only when the application quits normally.
        PlayerPrefs.Save();
    }

    //<>--道具--<>
    public int GetItemNum(ItemType type)
    {
        int start = 0;
        if (type == ItemType.Coin) start = 1000;
        // The default applies only while the key is unset. A new save reads 1000 coins, 10
        // strength and 0 of every other item, and a count once set to 0 stays 0.
        if (type == ItemType.Strength) start = 10;
        return PlayerPrefs.GetInt("Item_" + type, start);
    }

    public void SetItemNum(ItemType type, int num)
    {
        PlayerPrefs.SetInt("Item_" + type, num);
        System.Action<int> handler = null;
        switch (type)
        {
            case ItemType.Magnet: handler = MagnetChangeEvent; break;
            case ItemType.ProtectShield: handler = ShieldChangeEvent; break;
            case ItemType.SuperPower: handler = SuperPowerChangeEvent; break;
            case ItemType.Aircraft: handler = AircraftChangeEvent; break;
            case ItemType.DoubleCoin: handler = DoubleCoinChangeEvent; break;
            case ItemType.DoubleScore: handler = DoubleScoreChangeEvent; break;
        }
        // Items outside the switch, such as Coin or Jewel, are stored without raising any event.
        if (handler != null) handler(num);
    }

    public void AddItemNum(ItemType type, int num)
    {
        // Reads, adds and writes back: with coins unset, adding 50 stores 1050.
        SetItemNum(type, GetItemNum(type) + num);
    }

    public void ReduceItemNum(ItemType type, int num)
    {
        // Nothing stops the count from going below zero: reducing 2 magnets by 3 stores -1 and
        // raises MagnetChangeEvent with -1.
        SetItemNum(type, GetItemNum(type) - num);
    }

    //<>--模式和关卡--<>
    public string GetGameMode()
    {
        return PlayerPrefs.GetString("GameMode", GameMode.XunBao.ToString());
    }

    public void SetGameMode(string mode)
    {
        // Any string is accepted, but IsWuJinGameMode matches only the exact text "WuJin", so pass
        // GameMode names through ToString.
        PlayerPrefs.SetString("GameMode", mode);
    }

    public bool IsWuJinGameMode()
    {
        return GetGameMode() == GameMode.WuJin.ToString();
    }

    public int GetSelectedLevel()
    {
        return PlayerPrefs.GetInt("SelectedLevel", 1);
    }

    public void SetSelectedLevel(int level)
    {
        PlayerPrefs.SetInt("SelectedLevel", level);
    }

    /// <summary>
    /// The newest unlocked level.
    /// </summary>
    public int GetCurrentChallengeLevel()
    {
        return PlayerPrefs.GetInt("CurrentChallengeLevel", 1);
    }

    public void SetCurrentChallengeLevel(int level)
    {
        PlayerPrefs.SetInt("CurrentChallengeLevel", level);
    }

    public int GetTiaoZhanLevel()
    {
        return PlayerPrefs.GetInt("TiaoZhanLevel", 1);
    }

    public void SetTiaoZhanLevel(int level)
    {
        PlayerPrefs.SetInt("TiaoZhanLevel", level);
    }

    public int GetLevelStarState(int level)
    {
        // There is one key per level, such as "LevelStar_3", and a level that was never given
        // stars reads 0.
        return PlayerPrefs.GetInt("LevelStar_" + level, 0);
    }

    public void SetLevelStarState(int level, int starCount)
    {
        PlayerPrefs.SetInt("LevelStar_" + level, starCount);
    }

    public int GetWuJinHighestScore()
    {
        return PlayerPrefs.GetInt("WuJinHighestScore", 0);
    }

    public void SetWuJinHighestScore(int score)
    {
        // Overwrites without comparing, so callers keep the best score by checking
        // GetWuJinHighestScore first.
        PlayerPrefs.SetInt("WuJinHighestScore", score);
    }

    //<>--角色和宠物--<>
    public int GetSelectedModel()
    {
        return PlayerPrefs.GetInt("SelectedModel", 101);
    }

    public void SetSelectedModel(int modelId)
    {
        PlayerPrefs.SetInt("SelectedModel", modelId);
    }

    public int GetSelectedPet()
    {
        return PlayerPrefs.GetInt("SelectedPet", 101);
    }

    public void SetSelectedPet(int petId)
    {
        PlayerPrefs.SetInt("SelectedPet", petId);
    }

    /// <summary>
    /// The ids (type * 100 + level) of the owned characters, one for each type.
    /// </summary>
    public int[] GetModelState()
    {
        return GetIds("ModelState");
    }

    public int[] GetPetState()
    {
        return GetIds("PetState");
    }

    /// <summary>
    /// Replaces the owned id of the same type, or adds the type when it was not owned.
    /// </summary>
    public void UpdateModelState(int modelId)
    {
        SetIds("ModelState", modelId);
        if (UpdateModelChangeEvent != null) UpdateModelChangeEvent(modelId);
    }

    public void UpdatePetState(int petId)
    {
        SetIds("PetState", petId);
        if (UpdatePetChangeEvent != null) UpdatePetChangeEvent(petId);
    }

    private int[] GetIds(string key)
    {
        // An unset key reads as "101", which gives [101]. An entry that is not a whole number
        // makes int.Parse throw.
        string[] ids = PlayerPrefs.GetString(key, "101").Split(',');
        int[] result = new int[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            result[i] = int.Parse(ids[i]);
        }
        return result;
    }

    private void SetIds(string key, int id)
    {
        List<int> ids = new List<int>(GetIds(key));
        // Which entry is replaced depends on IDTool.GetModelType. If 101 and 103 share a type,
        // storing 103 into "101,201" gives "103,201", while an id of a new type is appended.
        int index = ids.FindIndex(x => IDTool.GetModelType(x) == IDTool.GetModelType(id));
        if (index < 0)
        {
            ids.Add(id);
        }
        else
        {
            ids[index] = id;
        }
        PlayerPrefs.SetString(key, string.Join(",", ids));
    }

    //<>--引导--<>
    public bool GetUIGuideState(UIGuideType type)
    {
        // Guides default to shown (1) until their "UIGuide_" key is written as 0.
        return PlayerPrefs.GetInt("UIGuide_" + type, 1) == 1;
    }

    /// <summary>
    /// Ends the new player guide: GetUIGuideState(UIGuideType.NewPlayerGuide) is false from now on.
    /// </summary>
    public void SetNewPlayerToFalse()
    {
        SetBool("UIGuide_" + UIGuideType.NewPlayerGuide, false);
    }

    public bool GetShowRebornGuide()
    {
        // Shares the "UIGuide_GameRebornGuide" key with GetUIGuideState, so it also reads true on
        // a new save.
        return GetUIGuideState(UIGuideType.GameRebornGuide);
    }

    public void SetShowRebornGuide(bool state)
    {
        SetBool("UIGuide_" + UIGuideType.GameRebornGuide, state);
    }

    //<>--付费和活动--<>
    public bool GetPayUserState()
    {
        return PlayerPrefs.GetInt("PayUser", 0) == 1;
    }

    public void SetPayUserState(bool state)
    {
        SetBool("PayUser", state);
    }

    public bool GetCommonGiftIsBuy()
    {
        return PlayerPrefs.GetInt("CommonGiftIsBuy", 0) == 1;
    }

    public void SetOneKeyToFullPetGetedState(bool state)
    {
        SetBool("OneKeyToFullPetGeted", state);
    }

    public int GetGamePlayingActivityScore()
    {
        return PlayerPrefs.GetInt("GamePlayingActivityScore", 0);
    }

    public void SetGamePlayingActivityScore(int score)
    {
        PlayerPrefs.SetInt("GamePlayingActivityScore", score);
    }

    public void SetLuckyNumbersOneState(bool state)
    {
        SetBool("LuckyNumbersOne", state);
    }

    public void SetLuckyNumbersSixState(bool state)
    {
        SetBool("LuckyNumbersSix", state);
    }

    public void SetLuckyNumbersEightState(bool state)
    {
        SetBool("LuckyNumbersEight", state);
    }

    public void SetLuckyNumbersOneSixEightState(bool state)
    {
        SetBool("LuckyNumbersOneSixEight", state);
    }

    private void SetBool(string key, bool value)
    {
        // The getters test for == 1, so any stored value other than 1 reads false.
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
