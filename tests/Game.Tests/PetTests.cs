/*
 * Opens the pet box from the character select box and checks paging, summoning with jewels,
 * upgrading with coins, the upgrade badge, and the coin gift when coins run short. Pet ids read as
 * pet number times 100 plus level, like the character ids, and the save starts with 101.
 */
using Xunit;

public class PetTests : GameTest
{
    static PetBox Box
    {
        get { return PetBox.Instance; }
    }

    static void OpenPets()
    {
        GameHost.Load("UI");
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
        GameHost.Click("CharacterSelectBox", "PetBoxOnClick");
    }

    [Fact]
    public void PageToALockedPetSummonItAndItIsSelected()
    {
        Player.SetItemNum(PlayerData.ItemType.Jewel, 30);
        OpenPets();
        Assert.Equal(UIBoxType.PetBox, UIManager.Instance.curBoxType);

        GameHost.Click("PetBox", "RightOnClick");
        Assert.Equal("风定行", Box.titleText.text);
        Assert.Equal("20", Box.upgradeCost.text);
        Assert.Equal("召 唤", Box.upgradeBtnText.text);
        // Paging alone does not change the selected pet.
        Assert.Equal(101, Player.GetSelectedPet());

        GameHost.Click("PetBox", "UpgradeOnClick");
        Assert.Equal(new[] { 101, 201 }, Player.GetPetState());
        // Summoning costs 20 jewels (30 - 20 = 10) and selects the pet.
        Assert.Equal(10, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal("风定行  等级1", Box.titleText.text);
        Assert.Equal(201, Player.GetSelectedPet());
    }

    [Fact]
    public void UpgradeSpendsTheLevelsCostAndPagingWraps()
    {
        Player.SetItemNum(PlayerData.ItemType.Coin, 600);
        // The box of an earlier visit no longer follows the save.
        OpenPets();
        GameHost.Load("Game");
        OpenPets();
        Assert.Equal("金币加成5%", Box.skill1Text.text);
        Assert.Equal("1", Box.petUpgradeTips.text);
        GameHost.Click("PetBox", "UpgradeOnClick");
        Assert.Equal(102, Player.GetPetState()[0]);
        // Level 2 costs 500 coins: 600 - 500 = 100.
        Assert.Equal(100, Coins);
        Assert.Equal("罗素  等级2", Box.titleText.text);

        GameHost.Click("PetBox", "LeftOnClick");
        // Here left moves from index 0 to 1, and right moves back to 0.
        Assert.Equal(1, Box.iCurPetId);
        GameHost.Click("PetBox", "RightOnClick");
        Assert.Equal(0, Box.iCurPetId);
    }

    [Fact]
    public void TheUpgradeBadgeCountsJewelLevelsAgainstTheJewels()
    {
        Player.UpdatePetState(103);
        Player.SetItemNum(PlayerData.ItemType.Jewel, 29);
        OpenPets();
        // 10 jewels for level 4 leave 19, short of the 20 for level 5.
        Assert.Equal("1", Box.petUpgradeTips.text);
    }

    [Fact]
    public void UpgradeShortOfCoinsOpensTheCoinGiftAndSpendsNothing()
    {
        Player.UpdatePetState(102);
        Player.SetItemNum(PlayerData.ItemType.Coin, 999);
        OpenPets();
        GameHost.Click("PetBox", "UpgradeOnClick");
        Assert.Equal(UIBoxType.GiftBox, UIManager.Instance.curBoxType);
        Assert.Equal("金币礼包", GiftBox.Instance.TitleText.text);
        Assert.Equal(102, Player.GetPetState()[0]);
        // Level 3 costs more than 999 coins, so the coin gift opens and neither the level nor the
        // coins change.
        Assert.Equal(999, Coins);
    }
}
