using UnityEngine;
using Xunit;

public class ReviveTests : GameTest
{
    static PlayerData Player
    {
        get { return PlayerData.Instance; }
    }

    static int Coins
    {
        get { return Player.GetItemNum(PlayerData.ItemType.Coin); }
    }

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
        Assert.Equal("200", RebornBox.Instance.RebornCostCount.text);
        GameHost.Click("GameRebornBox", "RebornOnClick");
        Assert.False(Data.IsDead);
        Assert.Equal(800, Coins);
    }

    [Fact]
    public void ShortOfCoinsOnlyAPaidCoinGiftRevives()
    {
        Player.SetShowRebornGuide(false);
        Player.SetItemNum(PlayerData.ItemType.Coin, 150);
        Die();
        GameHost.Click("GameRebornBox", "RebornOnClick");
        Assert.Equal(UIBoxType.GiftBox, GameUIManager.Instance.curBoxType);
        GameHost.Click("GiftBox", "GetOnClick");
        Assert.True(Data.IsDead);
        Assert.Equal(150, Coins);

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("GiftBox", "GetOnClick");
        Assert.False(Data.IsDead);
        Assert.Equal(5150, Coins);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
    }

    [Fact]
    public void GivingUpEndsTheRunAsALoss()
    {
        Die();
        GameHost.Click("GameRebornBox", "CloseOnClick");
        Assert.False(Data.isWin);
        Assert.False(Data.isStartRun);
        Assert.True(ScoreBox.Instance.LoseContent.activeSelf);
        Assert.False(ScoreBox.Instance.WinContent.activeSelf);
    }
}
