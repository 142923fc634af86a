using UnityEngine;
using Xunit;

public class CollectTests : RunTest
{
    [Fact]
    public void PropsAddToTheRunAndTheHudFollows()
    {
        // The double coin and double score props come first, so all that follows counts double.
        Put<PropBase>("DoubleCoinProp", 8, 1);
        Put<PropBase>("DoubleScoreProp", 9, 2);
        Put<PropBase>("CoinProp", 1, 3);
        Put<PropBase>("CoinBagProp", 2, 5);
        Put<PropBase>("GoldBrickProp", 3, 6);
        Put<PropBase>("FruitProp", 4, 7);
        Put<PropBase>("FlowerProp", 5, 8);
        Put<PropBase>("LeafProp", 6, 9);
        Put<PropBase>("ColorEggProp", 7, 11);
        GameHost.Wait(0.7f);
        Assert.Equal(122, Data.CollectCoin);
        Assert.Equal(70, Data.ScoreCount);
        Assert.Equal(5, Data.CurEnergyNum);
        Assert.Equal(1, Data.curEggCount);
        GameHost.Wait(1.2f);
        Assert.Equal("70", Object.FindObjectOfType<ScoreCount>().scoreCountText.text);
    }

    [Fact]
    public void MultipliersAndDoubleChancesScaleTheRewards()
    {
        // The chosen pet's skill percent is the chance of its kind: 罗素 doubles coins.
        Player.SetSelectedPet(105);
        GameHost.Load("Game");
        Assert.Equal(0.25f, Data.coinDoubleRate);
        Assert.Equal(0, Data.scoreDoubleRate);
        Data.CoinMultiple = 2;
        Data.coinDoubleRate = 1;
        Data.ScoreMultiple = 3;
        Put<PropBase>("CoinBagProp", 2, 3);
        Put<PropBase>("FruitProp", 4, 5);
        GameHost.Wait(0.4f);
        // The coin roll always doubles at rate 1; the score roll never does at rate 0.
        Assert.Equal(40, Data.CollectCoin);
        Assert.Equal(30, Data.ScoreCount);
        Assert.Equal("X3", Object.FindObjectOfType<ScoreCount>().scoreMultiText.text);
    }
}
