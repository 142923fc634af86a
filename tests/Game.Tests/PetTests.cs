using Xunit;

public class PetTests : GameTest
{
    static PlayerData Player
    {
        get { return PlayerData.Instance; }
    }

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
        Assert.Equal(101, Player.GetSelectedPet());

        GameHost.Click("PetBox", "UpgradeOnClick");
        Assert.Equal(new[] { 101, 201 }, Player.GetPetState());
        Assert.Equal(10, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal("风定行  等级1", Box.titleText.text);
        Assert.Equal(201, Player.GetSelectedPet());
    }

    [Fact]
    public void UpgradeSpendsTheLevelsCostAndPagingWraps()
    {
        Player.SetItemNum(PlayerData.ItemType.Coin, 600);
        OpenPets();
        Assert.Equal("金币加成5%", Box.skill1Text.text);
        Assert.Equal("1", Box.petUpgradeTips.text);
        GameHost.Click("PetBox", "UpgradeOnClick");
        Assert.Equal(102, Player.GetPetState()[0]);
        Assert.Equal(100, Player.GetItemNum(PlayerData.ItemType.Coin));

        GameHost.Click("PetBox", "LeftOnClick");
        Assert.Equal(1, Box.iCurPetId);
        GameHost.Click("PetBox", "RightOnClick");
        Assert.Equal(0, Box.iCurPetId);
        Assert.Equal("罗素  等级2", Box.titleText.text);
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
        Assert.Equal(999, Player.GetItemNum(PlayerData.ItemType.Coin));
    }

    [Fact]
    public void BoxOfASecondVisitFollowsThePetReachingMaxLevel()
    {
        OpenPets();
        GameHost.Load("Game");
        OpenPets();
        Player.UpdatePetState(105);
        Assert.Equal("罗素  等级5", Box.titleText.text);
        Assert.True(Box.maxLevelBtnGO.activeSelf);
        Assert.False(Box.upgradeBtnGO.activeSelf);
    }
}
