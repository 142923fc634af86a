/*
 * Opens the gift boxes from the UI and game scenes and checks that each grants its goods only
 * after AndroidJavaObject.PayResult is set to "Success". It also checks which box each purchase
 * returns to. Several tests reach a gift through a purchase they cannot afford, and the paid gift
 * then completes that purchase.
 */
using UnityEngine;
using Xunit;

public class GiftTests : GameTest
{
    [Fact]
    public void CoinGiftGrantsItsCoinsOnlyWhenThePaymentSucceeds()
    {
        GameHost.Load("UI");
        int coins = Coins;
        GiftBox.Instance.Show(PayType.CoinGift);
        Assert.Equal("X5000", GiftBox.Instance.CountTextArr[0].text);

        GameHost.Click("GiftBox", "GetOnClick");
        // Without the success result, the click grants nothing and the gift box stays open.
        Assert.Equal(coins, Coins);
        Assert.Equal(UIBoxType.GiftBox, UIManager.Instance.curBoxType);

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("GiftBox", "GetOnClick");
        Assert.Equal(coins + 5000, Coins);
        // The discount gift that popped up over the main interface is back on top.
        Assert.Equal(UIBoxType.DiscountGiftBox, UIManager.Instance.curBoxType);
    }

    [Fact]
    public void DiscountGiftShowsOnTheMainInterfaceAndGrantsEveryItemOfTheGift()
    {
        GameHost.Load("UI");
        int coins = Coins;
        // Loading the UI scene opens the discount gift over the main interface on its own.
        Assert.Equal(UIBoxType.DiscountGiftBox, UIManager.Instance.curBoxType);
        GameHost.Click("DiscountGiftBox", "GetOnClick");
        Assert.Equal(0, Player.GetItemNum(PlayerData.ItemType.Magnet));

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("DiscountGiftBox", "GetOnClick");
        // One payment grants every item of the gift (10000 coins, 100 jewels and 5 magnets), and
        // then the main interface is back on top.
        Assert.Equal(coins + 10000, Coins);
        Assert.Equal(100, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal(5, Player.GetItemNum(PlayerData.ItemType.Magnet));
        Assert.Equal(UIBoxType.MainInterface, UIManager.Instance.curBoxType);
    }

    [Fact]
    public void GiftBoughtWhenShortOfCoinsRetriesTheUpgrade()
    {
        Player.UpdateModelState(102);
        Player.SetItemNum(PlayerData.ItemType.Coin, 100);
        GameHost.Load("UI");
        UIManager.Instance.Show(UIBoxType.CharacterDetailBox);
        GameHost.Wait(2);

        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        // Level 3 is out of reach with 100 coins, so the coin gift opens and the character stays
        // at level 2.
        Assert.Equal(UIBoxType.GiftBox, UIManager.Instance.curBoxType);
        Assert.Equal(102, Player.GetModelState()[0]);
        GameHost.Click("GiftBox", "CloseOnClick");
        // Closing the gift returns to the detail box without buying anything.
        Assert.Equal(UIBoxType.CharacterDetailBox, UIManager.Instance.curBoxType);

        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("GiftBox", "GetOnClick");
        Assert.Equal(103, Player.GetModelState()[0]);
        // The paid gift's 5000 coins let the upgrade go through at once: 100 + 5000 - 1000 = 4100
        // once level 3 is bought.
        Assert.Equal(100 + 5000 - 1000, Coins);
    }

    [Fact]
    public void OneKeyFullLevelFillsTheCharacterOnlyWhenPaid()
    {
        GameHost.Load("UI");
        UIManager.Instance.Show(UIBoxType.CharacterDetailBox);
        GameHost.Wait(2);
        GameHost.Click("CharacterDetailBox", "OneKeyFullLevelOnclick");
        GameHost.Click("OneKeyFullLevelBox", "BuyBtnOnClick");
        // Without payment, the character stays at level 1.
        Assert.Equal(101, Player.GetModelState()[0]);

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("OneKeyFullLevelBox", "BuyBtnOnClick");
        // With payment, it jumps straight to level 5, and the max level button replaces the
        // upgrade button.
        Assert.Equal(105, Player.GetModelState()[0]);
        CharacterDetailBox box = CharacterDetailBox.Instance;
        Assert.True(box.maxLevelBtnGO.activeSelf);
        Assert.False(box.upgradeBtnGO.activeSelf);
        Assert.Equal(UIBoxType.CharacterDetailBox, UIManager.Instance.curBoxType);
    }

    [Fact]
    public void OneKeyFullLevelOfferedAfterALostLevelFillsTheCharacter()
    {
        GameHost.Wait(2);
        GameHost.Press(KeyCode.X);
        // Pressing X and waiting brings up the revive box. Cancelling it leads, 3 s later, to the
        // full level offer in the game scene's UI manager.
        GameHost.Wait(3);
        GameHost.Click("GameRebornBox", "CancelOnClick");
        GameHost.Wait(3);
        Assert.Equal(UIBoxType.OneKeyFullLevelBox, GameUIManager.Instance.curBoxType);

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("OneKeyFullLevelBox", "BuyBtnOnClick");
        Assert.Equal(105, Player.GetModelState()[0]);
        // Buying there moves on to the score box.
        Assert.Equal(UIBoxType.ScoreBox, GameUIManager.Instance.curBoxType);
    }

    [Fact]
    public void OneKeyFullPetFillsTheShownPetOnlyWhenPaid()
    {
        GameHost.Load("UI");
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
        GameHost.Click("CharacterSelectBox", "PetBoxOnClick");
        GameHost.Click("PetBox", "OneKeyFullPetOnclick");
        Assert.Equal(UIBoxType.OneKeyFullPetLevelBox, UIManager.Instance.curBoxType);
        GameHost.Click("OneKeyFullPetLevelBox", "GetOnClick");
        // Without payment, the first pet stays at level 1. Once paid, it reaches level 5 and the
        // pet box comes back on top.
        Assert.Equal(101, Player.GetPetState()[0]);

        AndroidJavaObject.PayResult = "Success";
        GameHost.Click("OneKeyFullPetLevelBox", "GetOnClick");
        Assert.Equal(105, Player.GetPetState()[0]);
        Assert.Equal("罗素  等级5", PetBox.Instance.titleText.text);
        Assert.True(PetBox.Instance.maxLevelBtnGO.activeSelf);
        Assert.Equal(UIBoxType.PetBox, UIManager.Instance.curBoxType);
    }
}
