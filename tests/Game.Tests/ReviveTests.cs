/*
 * Die presses X a second into the run and checks that the runner is dead with the reborn box
 * current. Each test then revives through that box and checks the coin cost and that the run goes
 * on.
 */
using UnityEngine;
using Xunit;

public class ReviveTests : GameTest
{
    static void Die()
    {
        GameHost.Wait(1);
        GameHost.Press(KeyCode.X);
        Assert.True(Data.IsDead);
        Assert.Equal(UIBoxType.GameRebornBox, GameUIManager.Instance.curBoxType);
    }

    [Fact]
    public void FirstReviveIsFreeAndShowsItsGuideThenRevivesCostCoins()
    {
        Die();
        // The first death shows the revive guide, which is closed before the revive button is
        // pressed. This revive is free, so coins stay at 1000 and HP is back at 3.
        Assert.True(GameObject.Find("GameRebornGuide").activeInHierarchy);
        GameHost.Click("GameGuideBox", "CloseOnClick");
        GameHost.Click("GameRebornBox", "RebornOnClick");
        Assert.False(Data.IsDead);
        Assert.False(Data.IsPause);
        Assert.Equal(3f, Data.PlayerHP);
        Assert.Equal(1000, Coins);
        float distance = Data.RunDistance;
        GameHost.Wait(1);
        Assert.True(Data.RunDistance > distance);

        Die();
        // The second revive costs 200, shown on the box and taken from 1000 to leave 800.
        Assert.Equal("200", RebornBox.Instance.RebornCostCount.text);
        GameHost.Click("GameRebornBox", "RebornOnClick");
        Assert.False(Data.IsDead);
        Assert.Equal(800, Coins);
    }

    [Fact]
    public void ShortOfCoinsAPaidCoinGiftRevives()
    {
        Player.SetShowRebornGuide(false);
        // 150 coins do not cover the revive here, so the button opens the coin gift. A successful
        // payment revives the runner and leaves 5150, 5000 more than was held.
        Player.SetItemNum(PlayerData.ItemType.Coin, 150);
        Die();
        GameHost.Click("GameRebornBox", "RebornOnClick");
        Assert.Equal(UIBoxType.GiftBox, GameUIManager.Instance.curBoxType);
        Assert.True(Data.IsDead);
        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("GiftBox", "GetOnClick");
        Assert.False(Data.IsDead);
        Assert.Equal(5150, Coins);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
    }
}
