/*
 * Runs the level and uses the item buttons of the in-game HUD. It checks what each click spends,
 * when an item is bought with coins or through a gift, and how timers, the boss banner and mission
 * notices show and hide. The run starts with 1000 coins, as the asserts show.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class HudTests : RunTest
{
    public HudTests()
    {
        // Lets the run get going for a second before each test starts clicking.
        GameHost.Wait(1);
    }

    [Fact]
    public void OwnedMagnetIsSpentAndItsTimerBarCountsDown()
    {
        Player.SetItemNum(PlayerData.ItemType.Magnet, 2);
        GameHost.Click("GamePlayerUI", "UseMagnetOnClick");
        Assert.True(Data.isMagnet);
        Assert.Equal(1, Player.GetItemNum(PlayerData.ItemType.Magnet));
        Assert.Equal("1", PlayerUI.Instance.MagnetItemData.NumberText.text);
        // An owned magnet is taken from stock, so the 1000 coins stay.
        Assert.Equal(1000, Coins);

        UIProgress bar = PlayerUI.Instance.MagnetTimeProgress;
        GameHost.Wait(5);
        // Halfway through, the bar is near half, which puts the magnet's time at about 10 s.
        Assert.InRange(bar.progressBar.progress, 0.4f, 0.6f);
        GameHost.Wait(5.5f);
        // By 10.5 s the magnet has ended and its bar is hidden.
        Assert.False(Data.isMagnet);
        Assert.False(bar.gameObject.activeSelf);

        // A second magnet shows its bar again.
        GameHost.Click("GamePlayerUI", "UseMagnetOnClick");
        Assert.True(bar.gameObject.activeSelf);
        Assert.Equal(0, Player.GetItemNum(PlayerData.ItemType.Magnet));
    }

    [Fact]
    public void WithNoneOwnedTheItemIsBoughtAndARunningOneIsNotBoughtAgain()
    {
        GameHost.Click("GamePlayerUI", "UseShieldOnClick");
        Assert.True(Data.isProtectShield);
        // With no shield owned, one is bought for 200 coins: 1000 - 200 = 800.
        Assert.Equal(800, Coins);

        GameHost.Click("GamePlayerUI", "UseShieldOnClick");
        Assert.Equal(800, Coins);
        // While the shield runs, a second click neither buys another nor counts another use.
        Assert.Equal(1, Data.UsePropsCounts);

        // The aircraft costs 300 coins and its button hides once used.
        GameHost.Click("GamePlayerUI", "UseAircraftOnClick");
        Assert.Equal(500, Coins);
        Assert.False(PlayerUI.Instance.AircraftItemData.gameObject.activeSelf);

        // No magnet while enlarged.
        GameHost.Wait(9);
        // After the aircraft's time has passed, E enlarges the runner.
        GameHost.Press(KeyCode.E);
        GameHost.Click("GamePlayerUI", "UseMagnetOnClick");
        Assert.Equal(PlayerState.Enlarge, Data.CurPlayerState);
        Assert.False(Data.isMagnet);
        // The magnet click is refused and costs nothing.
        Assert.Equal(500, Coins);
    }

    [Fact]
    public void ShortOfCoinsTheCoinGiftOpensAndClosingItResumesWithoutTheItem()
    {
        Player.SetItemNum(PlayerData.ItemType.Coin, 100);
        GameHost.Click("GamePlayerUI", "UseMagnetOnClick");
        // With 100 coins the magnet cannot be bought, so the run pauses under the coin gift.
        Assert.True(Data.IsPause);
        Assert.False(Data.isMagnet);
        Assert.Equal(UIBoxType.GiftBox, GameUIManager.Instance.curBoxType);
        Assert.Equal("X5000", GiftBox.Instance.CountTextArr[0].text);

        GameHost.Click("GiftBox", "CloseOnClick");
        Assert.False(Data.IsPause);
        Assert.False(Data.isMagnet);
        Assert.Equal(100, Coins);
        // Closing the gift resumes the run with nothing spent and no use counted.
        Assert.Equal(0, Data.UsePropsCounts);
    }

    [Fact]
    public void PaidJewelGiftGrantsItsJewelsAndBuysTheDoubleCoin()
    {
        GameHost.Click("GamePlayerUI", "UseDoubleCoinOnClick");
        Assert.Equal(UIBoxType.GiftBox, GameUIManager.Instance.curBoxType);
        // With no jewels, the double coin button opens the jewel gift and the multiple stays at 1.
        Assert.Equal(1f, Data.CoinMultiple);

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("GiftBox", "GetOnClick");
        // 45 is the jewel balance after both the grant and the double coin purchase, and the run
        // resumes.
        Assert.Equal(45, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(2f, Data.CoinMultiple);
        Assert.False(Data.IsPause);
        Assert.False(PlayerUI.Instance.DoubleCoinItemData.gameObject.activeSelf);
    }

    [Fact]
    public void BossTipSlidesTheWarningInAndHidesTheBossModeButtons()
    {
        Put<ItemBase>("BossEnterTipsProp", 22, 3);
        GameHost.Wait(1);
        // A boss tip placed 3 ahead starts boss mode within a second. The warning bar is still on
        // its way in, at an x above 50, and the super power button is hidden.
        Assert.True(BossManager.Instance.isBossModel);
        Transform upBar = PlayerUI.Instance.bossUpBarTran;
        Assert.True(upBar.parent.gameObject.activeSelf);
        Assert.True(upBar.localPosition.x > 50);
        Assert.False(PlayerUI.Instance.SuperPowerItemData.gameObject.activeSelf);
        // A second tip while the banner shows gives it its 3 s again, at the same pace.
        PlayerUI.Instance.ShowBossHint();
        GameHost.Wait(2.5f);
        Assert.True(upBar.parent.gameObject.activeSelf);
        GameHost.Wait(1);
        Assert.False(upBar.parent.gameObject.activeSelf);
    }

    [Fact]
    public void XunBaoMissionDoneAddsAStarAndShowsItsNotice()
    {
        // A target of a mission still open (a little monster to beat) met ahead gets an arrow that follows it.
        ObstacleBase little = Put<ObstacleBase>("LittleObstacle", 33, 45, 1.8f);
        GameHost.Wait(0.5f);
        // The arrow is a pooled ArrowEffect, active and placed 3 units above the monster.
        Assert.Contains(PoolManager.Pools["ItemPool"].transform.Cast<Transform>(), arrow => arrow.name == "ArrowEffect"
            && arrow.gameObject.activeSelf && arrow.position == little.transform.position + Vector3.up * 3);

        Data.CollectCoin = 20;
        GameHost.Wait(0.5f);
        // Collecting 20 coins completes a mission, so the count of missions got rises to 1 and the
        // mission's notice shows.
        Assert.Equal(1, MissionState.Instance.MissionAlreadyGet);
        ShowMission notice = PlayerUI.Instance.showMission;
        Assert.True(notice.gameObject.activeSelf);
        Assert.Equal("收集20个金币", notice.ContentText.text);

        // A mission done while that notice shows keeps its own notice up to its end.
        GameHost.Wait(2);
        Data.ScoreCount = 500;
        GameHost.Wait(3.5f);
        Assert.True(notice.gameObject.activeSelf);
        // The second notice replaces the first one's text.
        Assert.Equal("得到500分", notice.ContentText.text);
        GameHost.Wait(2);
        // Two seconds later the notice is gone.
        Assert.False(notice.gameObject.activeSelf);
    }
}
