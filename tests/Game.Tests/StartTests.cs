/*
 * These tests check each way a run starts: from the default game setup, from the main interface
 * mode buttons, and from the level select and level info boxes. Results are read from Data, from
 * the console log and from the saved selected level. Tests that need another mode reload the UI
 * scene and click that mode's button.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartRunsTheSavedLevelAndTheHudFollows()
    {
        GameHost.Wait(3);
        Assert.True(Data.isStartRun);
        Assert.True(Data.RunDistance > 20);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
        // The HUD shows the character's 3 HP from the start.
        UnityEngine.Transform hp = PlayerInfo.Instance.hpFront;
        // Children 0 to 2 of hpFront are active and child 3 is not, one active child for each HP.
        Assert.True(hp.GetChild(2).gameObject.activeSelf);
        Assert.False(hp.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void StartLogsTheLevelOfTheSelectedMode()
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured in a StringWriter and restored in finally, so later output
        // reaches the real console even if a click throws.
        Console.SetOut(log);
        try
        {
            GameHost.Load("UI");
            GameHost.Click("MainInterface", "WuJinOnClick");
            // The challenge level is set to 2 before the second mode starts, so that start logs
            // StartLevel 2; the first mode logs StartLevel 0.
            PlayerData.Instance.SetTiaoZhanLevel(2);
            GameHost.Load("UI");
            GameHost.Click("MainInterface", "TiaoZhanOnClick");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("StartLevel 0", log.ToString());
        Assert.Contains("StartLevel 2", log.ToString());
    }

    [Fact]
    public void OnlyAnUnlockedLevelIsSelectedAndItsInfoStartsIt()
    {
        GameHost.Load("UI");
        GameHost.Click("MainInterface", "XunBaoOnClick");
        // Level 2 is still locked, so the click leaves level 1 selected and the select box open.
        GameHost.Click("LevelSelectBox", "LevelOnClick", 2);
        Assert.Equal(1, Player.GetSelectedLevel());
        Assert.Equal(UIBoxType.LevelSelectBox, UIManager.Instance.curBoxType);

        // Level 3 is unlocked by the progress, but the level table does not hold it.
        Player.SetCurrentChallengeLevel(3);
        GameHost.Click("LevelSelectBox", "LevelOnClick", 3);
        Assert.Equal(1, Player.GetSelectedLevel());
        // Once progress is 3, level 2 is unlocked and in the table, so the click selects it and
        // opens the info box.
        GameHost.Click("LevelSelectBox", "LevelOnClick", 2);
        Assert.Equal(2, Player.GetSelectedLevel());
        Assert.Equal(UIBoxType.LevelInfoBox, UIManager.Instance.curBoxType);
        Assert.Equal("跑500米", GameObject.Find("Mission3").GetComponent<EasyFontTextMesh>().text);

        GameHost.Click("LevelInfoBox", "StartOnClick");
        GameHost.Wait(2);
        Assert.Equal(5, Player.GetItemNum(PlayerData.ItemType.Strength));
        // Level 2 runs 1001, then the fork 1008 where level 1 runs 1002.
        Assert.Equal("Section:1008", CreateSectionManage.Instance.transform.GetChild(1).name);
    }
}
