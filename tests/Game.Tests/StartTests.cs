using System;
using System.IO;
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
        Assert.True(hp.GetChild(2).gameObject.activeSelf);
        Assert.False(hp.GetChild(3).gameObject.activeSelf);
    }

    [Fact]
    public void StartLogsTheLevelOfTheSelectedMode()
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            PlayerData.Instance.SetGameMode(PlayerData.GameMode.WuJin.ToString());
            GameHost.Load("Game");
            PlayerData.Instance.SetGameMode(PlayerData.GameMode.TiaoZhan.ToString());
            PlayerData.Instance.SetTiaoZhanLevel(2);
            GameHost.Load("Game");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("StartLevel 0", log.ToString());
        Assert.Contains("StartLevel 2", log.ToString());
    }
}
