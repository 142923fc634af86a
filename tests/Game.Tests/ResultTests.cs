/*
 * Each test plays a run to its end and checks the score box that opens and what the save then
 * holds: coins, items, star state and challenge progress. The run ends with a key press, either
 * winning or killing the runner. StartIn and WinWithStars set the run up. Buttons are pressed
 * through GameHost.Click with a box name and a handler name, and each test then follows the box or
 * scene that handler opens. Expected coin totals are written as the 1000 held before the run plus
 * each gain.
 */
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
    /// <summary>
    /// Starts a mode from the main interface.
    /// </summary>
    static void StartIn(string modeOnClick)
    {
        // The mode buttons sit on MainInterface in the UI scene, so that scene is loaded first;
        // the wait gives the chosen mode a second to start.
        GameHost.Load("UI");
        GameHost.Click("MainInterface", modeOnClick);
        GameHost.Wait(1);
    }

    /// <summary>
    /// Wins level 1 with the given stars after a run that ate 2 apples, a pear, a banana, a grape and a radish and collected 40 coins,
    /// 100 score and 2 eggs.
    /// </summary>
    static void WinWithStars(int stars)
    {
        // The runner eats the six fruit props placed ahead. The run totals are then set directly
        // so that the expected rewards are exact.
        GameHost.Wait(1);
        Put<PropBase>("FruitProp", 4, 3);
        Put<PropBase>("FruitProp", 4, 4);
        Put<PropBase>("FruitProp", 24, 5);
        Put<PropBase>("FruitProp", 25, 6);
        Put<PropBase>("FruitProp", 26, 7);
        Put<PropBase>("FruitProp", 27, 8);
        GameHost.Wait(0.5f);
        // With coinAddPercent at 0.25, the 40 coins become 40 * 1.25 = 50, the figure the score
        // box shows and the save receives.
        Data.CollectCoin = 40;
        Data.ScoreCount = 100;
        Data.curEggCount = 2;
        Data.coinAddPercent = 0.25f;
        GameHost.Press(KeyCode.I);
        MissionState.Instance.MissionAlreadyGet = stars;
        GameHost.Wait(2.5f);
        Assert.Equal(UIBoxType.ScoreBox, GameUIManager.Instance.curBoxType);
        // Three more seconds let the score box grant the results before callers read the save.
        GameHost.Wait(3);
    }

    [Fact]
    public void WinGrantsTheRunWithItsBonusAndSavesTheStarsAndTheirRewards()
    {
        WinWithStars(2);
        Assert.True(ScoreBox.Instance.WinContent.activeSelf);
        Assert.Equal("50", ScoreBox.Instance.levelCoinCount.text);
        Assert.Equal("25%", ScoreBox.Instance.levelAddCoinPercent.text);
        // The total is 1000 held, plus 50 run coins, plus 100 and 200 for the first and second
        // stars.
        Assert.Equal(1000 + 50 + 100 + 200, Coins);
        Assert.Equal(100, Player.GetItemNum(PlayerData.ItemType.Score));
        Assert.Equal("X2", ScoreBox.Instance.LevelGetObjectContain.GetChild(0).FindChild("CountText").GetComponent<tk2dTextMesh>().text);
        Assert.Equal(2, Player.GetItemNum(PlayerData.ItemType.Apple));
        Assert.Equal(1, Player.GetItemNum(PlayerData.ItemType.Pear));
        Assert.Equal(1, Player.GetItemNum(PlayerData.ItemType.Radish));
        Assert.Equal(2, Player.GetItemNum(PlayerData.ItemType.ColorEgg));
        Assert.Equal(2, Player.GetLevelStarState(1));
        // Winning level 1 moves the challenge progress from 1 to 2.
        Assert.Equal(2, Player.GetCurrentChallengeLevel());

        // Each star reward is taken in the reward box, then the next level is chosen.
        GameHost.Click("GameRewardBox", "GetOnClick");
        GameHost.Click("GameRewardBox", "GetOnClick");
        // After both rewards the score box is current again. NextLevelOnClick then leaves for the
        // UI scene with the character select box open.
        Assert.Equal(UIBoxType.ScoreBox, GameUIManager.Instance.curBoxType);
        GameHost.Click("ScoreBox", "NextLevelOnClick");
        GameHost.Wait(0.2f);
        Assert.Equal(SceneStyle.UIScene, GlobalConst.SceneName);
        Assert.Equal(UIBoxType.CharacterSelectBox, UIManager.Instance.curBoxType);
    }

    [Fact]
    public void OnlyNewlyEarnedStarsAreRewardedAndABetterResultIsNeverLowered()
    {
        // The save already holds 2 stars and progress 3. A 3-star win therefore pays only the
        // third star, 300 coins and 5 jewels, beside the 50 run coins, and progress stays at 3
        // instead of dropping to 2.
        Player.SetLevelStarState(1, 2);
        Player.SetCurrentChallengeLevel(3);
        WinWithStars(3);
        Assert.Equal(1000 + 50 + 300, Coins);
        Assert.Equal(5, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(3, Player.GetLevelStarState(1));
        Assert.Equal(3, Player.GetCurrentChallengeLevel());

        GameHost.Click("GameRewardBox", "GetOnClick");
        // Restarting and winning with 1 star adds only the 50 run coins; the saved 3 stars are
        // kept.
        GameHost.Click("ScoreBox", "RestartOnClick");
        WinWithStars(1);
        Assert.Equal(1000 + 50 + 300 + 50, Coins);
        Assert.Equal(3, Player.GetLevelStarState(1));
        Assert.Equal(5, Player.GetItemNum(PlayerData.ItemType.Strength));
    }

    [Fact]
    public void RestartShortOfStrengthOffersTheStrengthGift()
    {
        // With strength at 2 the restart opens the gift box instead of a new run.
        Player.SetItemNum(PlayerData.ItemType.Strength, 2);
        WinWithStars(0);
        GameHost.Click("ScoreBox", "RestartOnClick");
        Assert.Equal(UIBoxType.GiftBox, GameUIManager.Instance.curBoxType);
        // A payment result of Success lets the gift through. Strength then reads 47, the HUD is
        // back, and a run distance under 10 shows that a fresh run has started.
        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("GiftBox", "GetOnClick");
        GameHost.Wait(0.2f);
        Assert.Equal(47, Player.GetItemNum(PlayerData.ItemType.Strength));
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
        Assert.True(Data.RunDistance < 10);
    }

    [Fact]
    public void GivingUpIsALossThatGrantsTheRunButNoStarsAndLevelSelectOpensTheLevels()
    {
        // Key X kills the runner, and closing the reborn box declines the revive, so the run ends
        // as a loss.
        GameHost.Wait(1);
        Data.CollectCoin = 40;
        MissionState.Instance.MissionAlreadyGet = 2;
        GameHost.Press(KeyCode.X);
        GameHost.Click("GameRebornBox", "CloseOnClick");
        Assert.False(Data.isWin || Data.isStartRun);
        Assert.True(ScoreBox.Instance.LoseContent.activeSelf);
        Assert.False(ScoreBox.Instance.WinContent.activeSelf);
        GameHost.Wait(3);
        // A loss still grants the 40 run coins with no bonus, 1000 + 40 = 1040. Stars stay at 0
        // and progress stays at 1, although MissionAlreadyGet was set to 2.
        Assert.Equal(1040, Coins);
        Assert.Equal(0, Player.GetLevelStarState(1));
        Assert.Equal(1, Player.GetCurrentChallengeLevel());

        // GuanKaXuanZeOnClick returns to the UI scene with the level select box current.
        GameHost.Click("ScoreBox", "GuanKaXuanZeOnClick");
        GameHost.Wait(0.2f);
        Assert.Equal(UIBoxType.LevelSelectBox, UIManager.Instance.curBoxType);
    }

    [Fact]
    public void EndlessResultGrantsTheRunAndKeepsTheBestScore()
    {
        // The stored best is 500. A run scoring 120 adds 30 coins and 120 to the Score item, but
        // the best and the record text stay at 500.
        Player.SetWuJinHighestScore(500);
        StartIn("WuJinOnClick");
        Data.CollectCoin = 30;
        Data.ScoreCount = 120;
        GameHost.Press(KeyCode.X);
        GameHost.Click("GameRebornBox", "CloseOnClick");
        Assert.True(GameObject.Find("WujinScoreBox").activeSelf);
        Assert.Equal(1030, Coins);
        Assert.Equal(120, Player.GetItemNum(PlayerData.ItemType.Score));
        Assert.Equal(500, Player.GetWuJinHighestScore());
        Assert.Equal("500", GameObject.Find("recordCountText").GetComponent<EasyFontTextMesh>().text);

        GameHost.Click("WujinScoreBox", "RestartOnClick");
        // After a restart, a score of 900 beats 500 and replaces the stored best.
        Data.ScoreCount = 900;
        GameHost.Press(KeyCode.X);
        GameHost.Click("GameRebornBox", "CloseOnClick");
        Assert.Equal(900, Player.GetWuJinHighestScore());
    }

    [Fact]
    public void ChallengeResultAddsBossBonusesAndTheScoreBandsRewards()
    {
        Player.SetNewPlayerToFalse();
        StartIn("TiaoZhanOnClick");
        // An obstacle met and passed earns its dodge bonus; a boss saw that hits costs HP and earns none.
        Put<ObstacleBase>("CommonObstacle", 31, 45, 1.8f);
        Put<BossBase>("GreenSnakeBoss", 61, 70);
        Put<BossAttackPoint>("BossAttackPointSaw", 63, 90);
        // This waits up to 5 seconds for the saw's hit to bring HP from 3 to 2.
        Assert.True(WaitFor(() => Data.PlayerHP == 2, 5));
        Data.CollectCoin = 30;
        Data.ScoreCount = 1000;
        GameHost.Press(KeyCode.X);
        GameHost.Click("GameRebornBox", "CloseOnClick");
        TiaoZhanScoreBox box = GameObject.Find("TiaoZhanScoreBox").GetComponent<TiaoZhanScoreBox>();
        // The shown and saved score is the 1000 set directly plus a 50 dodge bonus from the passed
        // obstacle; the saw hit adds nothing.
        Assert.Equal("1050", box.scoreCount.text);
        Assert.Equal(1050, Player.GetItemNum(PlayerData.ItemType.Score));
        // At this score the result grants 300 coins and 5 jewels beside the 30 run coins, and the
        // first prop count reads X5.
        Assert.Equal(1000 + 30 + 300, Coins);
        Assert.Equal(5, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal("X5", box.propCountArray[0].text);

        // SureOnClick leaves the result for the UI scene.
        GameHost.Click("TiaoZhanScoreBox", "SureOnClick");
        GameHost.Wait(0.2f);
        Assert.Equal(SceneStyle.UIScene, GlobalConst.SceneName);
    }
}
