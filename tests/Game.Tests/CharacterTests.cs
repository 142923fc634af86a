/*
 * Opens the character screens of the UI scene on a fresh save and checks paging, the locked and
 * owned views, and the coin and jewel prices of summoning and upgrading. Model ids read as
 * character number times 100 plus level, as the asserts show: 201 is the second character at level
 * 1, and the save starts with 101 owned.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : GameTest
{
    static CharacterDetailBox Box
    {
        get { return CharacterDetailBox.Instance; }
    }

    /// <summary>
    /// The click on the select box opens the detail box. The 2 s wait lets the page switch finish,
    /// because clicks made during a switch are ignored, as the paging test shows.
    /// </summary>
    static void OpenDetail()
    {
        GameHost.Load("UI");
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
        GameHost.Click("CharacterSelectBox", "UpgradeOnClick");
        GameHost.Wait(2);
    }

    /// <summary>
    /// Counts the active children of hpFront, which are the HP steps of the shown character.
    /// </summary>
    static int ActiveHpSteps()
    {
        int count = 0;
        foreach (Transform step in Box.hpFront)
        {
            count += step.gameObject.activeSelf ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void PageToALockedCharacterSeeItsStatsAndSummonAndUpgradeItAtTheShownPrices()
    {
        Player.SetItemNum(PlayerData.ItemType.Coin, 2000);
        OpenDetail();
        Assert.Equal(UIBoxType.CharacterDetailBox, UIManager.Instance.curBoxType);

        GameHost.Click("CharacterDetailBox", "RightOnClick");
        GameHost.Wait(2);
        Assert.Equal("二娃", Box.titleText.text);
        // The locked second character shows a summon price of 800 coins.
        Assert.Equal("800", Box.UpgradeCost.text);
        Assert.Equal("召 唤", Box.upgradeBtnText.text);
        Assert.True(Box.upgradeTips.gameObject.activeSelf);
        Assert.Equal(3, ActiveHpSteps());

        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        Assert.Equal(new[] { 101, 201 }, Player.GetModelState());
        // 2000 - 800 = 1200, and summoning also selects the character.
        Assert.Equal(1200, Coins);
        Assert.Equal("二娃  等级1", Box.titleText.text);
        Assert.Equal(201, Player.GetSelectedModel());
        Assert.Equal("800", Box.UpgradeCost.text);

        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        Assert.Equal(new[] { 101, 202 }, Player.GetModelState());
        // Level 2 costs another 800, so 1200 - 800 = 400; level 3 then shows 1500.
        Assert.Equal(400, Coins);
        Assert.Equal("1500", Box.UpgradeCost.text);
    }

    [Fact]
    public void ARunAfterPagingOntoALockedCharacterStartsWithAnOwnedOne()
    {
        OpenDetail();
        GameHost.Click("CharacterDetailBox", "RightOnClick");
        GameHost.Wait(2);
        GameHost.Click("CharacterDetailBox", "CloseBtOnClick");
        // Closing the box on a locked character leaves 200 selected in the save, which is the
        // second character at level 0.
        Assert.Equal(200, Player.GetSelectedModel());

        GameHost.Load("Game");
        // Even so, the run starts with the owned first character.
        Assert.Equal(101, Data.selectedModelId);
        Assert.True(Data.isStartRun);
    }

    [Fact]
    public void PagingWrapsAtBothEndsAndWaitsForTheSwitch()
    {
        OpenDetail();
        GameHost.Click("CharacterDetailBox", "LeftOnClick");
        // Left from index 0 wraps to the last index, 6.
        Assert.Equal(6, Box.modelIndex);
        GameHost.Click("CharacterDetailBox", "LeftOnClick");
        // A second click made before the switch ends is ignored.
        Assert.Equal(6, Box.modelIndex);
        GameHost.Wait(2);
        GameHost.Click("CharacterDetailBox", "RightOnClick");
        // After the wait, right from 6 wraps back to 0.
        Assert.Equal(0, Box.modelIndex);
        Assert.Equal("大娃  等级1", Box.titleText.text);
    }

    [Fact]
    public void UpgradeShortOfJewelsOpensTheJewelGiftAndSpendsNothing()
    {
        Player.UpdateModelState(103);
        Player.SetItemNum(PlayerData.ItemType.Jewel, 29);
        OpenDetail();
        // The badge counts the jewel levels against the jewels: 10 for level 4 leave 19, short of the 20 for level 5.
        Assert.Equal("1", Box.upgradeTips.text);
        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        Assert.Equal(104, Player.GetModelState()[0]);
        // Level 4 costs 10 jewels: 29 - 10 = 19.
        Assert.Equal(19, Player.GetItemNum(PlayerData.ItemType.Jewel));
        Assert.Equal("+15%", Box.CoinAddText.text);
        Assert.Equal(4, ActiveHpSteps());
        Assert.True(Box.OnekeyFullLevelBtnGO.activeSelf);

        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        // Level 5 needs 20 jewels, so with 19 the jewel gift opens and both the level and the
        // jewels stay as they were.
        Assert.Equal(UIBoxType.GiftBox, UIManager.Instance.curBoxType);
        Assert.Equal("钻石礼包", GiftBox.Instance.TitleText.text);
        Assert.Equal(104, Player.GetModelState()[0]);
        Assert.Equal(19, Player.GetItemNum(PlayerData.ItemType.Jewel));

        Player.SetItemNum(PlayerData.ItemType.Jewel, 20);
        GameHost.Click("CharacterDetailBox", "UpgradeOnClick");
        Assert.Equal(105, Player.GetModelState()[0]);
        Assert.Equal(0, Player.GetItemNum(PlayerData.ItemType.Jewel));
    }

    [Fact]
    public void SummonOnTheSelectBoxChargesOnceThenOpensTheDetail()
    {
        Player.SetSelectedModel(200);
        Player.SetItemNum(PlayerData.ItemType.Coin, 1000);
        GameHost.Load("UI");
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
        ModelInfo info = CharacterSelectBox.Instance.modelInfo;
        Assert.Equal("二娃", info.LVText.text);

        GameHost.Click("CharacterSelectBox", "UpgradeOnClick");
        // The select box charges the 800 summon (1000 - 800 = 200), and its label gains the level
        // after one space, where the detail title uses two.
        Assert.Equal(200, Coins);
        Assert.Equal("二娃 等级1", info.LVText.text);

        GameHost.Click("CharacterSelectBox", "UpgradeOnClick");
        Assert.Equal(new[] { 101, 201 }, Player.GetModelState());
        // The second click charges nothing more and opens the detail box.
        Assert.Equal(200, Coins);
        Assert.Equal(UIBoxType.CharacterDetailBox, UIManager.Instance.curBoxType);
        Assert.Equal("二娃  等级1", Box.titleText.text);
    }
}
