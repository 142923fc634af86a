/*
 * Runs the discount gift popup. Init fills up to three item slots from the discount gift data, and
 * Show applies the shared pay layout and logs a show event. The buy button starts a payment, and
 * its callback grants the items. Back, close, cancel and a successful purchase all end in Hide,
 * which may then open the common gift box or the first-level guide.
 */
using PayBuild;
using System;
using UnityEngine;

public class DiscountGiftBox : UIBoxBase
{
    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public BoxCollider BtnBoxCollider;
    public EasyFontTextMesh TitleText;

    public Transform[] giftTranArr;
    public tk2dSprite[] IconSpriteArr;
    public tk2dTextMesh[] CountTextArr;

    #region 初始化

    public override void Init()
    {
        this.TitleText.text = PayJsonData.Instance.GetGiftTitle(PayType.DiscountGift);
        // Icons and counts for the same gift are paired by index, so the counts array must be at
        // least as long as the icons array.
        string[] iconArr = PayJsonData.Instance.GetGiftItemsIconArr(PayType.DiscountGift);
        int[] countArr = PayJsonData.Instance.GetGiftItemsCountsArr(PayType.DiscountGift);
        for (int i = 0; i < iconArr.Length; i++)
        {
            IconSpriteArr[i].SetSprite(iconArr[i]);
            // A count of 5 shows as X5.
            CountTextArr[i].text = "X" + countArr[i].ToString();
        }
        // Hides the unused slots; with two items, slot 2 is hidden.
        for (int i = iconArr.Length; i < 3; i++)
        {
            giftTranArr[i].gameObject.SetActive(false);
        }
        // Places the visible slots evenly about x 0: one slot is centred, two sit at -60 and 60,
        // and three sit at -100, 0 and 100.
        switch (iconArr.Length)
        {
            case 1:
                giftTranArr[0].localPosition = Vector3.zero;
                break;
            case 2:
                giftTranArr[0].localPosition = new Vector3(-60f, 0, 0);
                giftTranArr[1].localPosition = new Vector3(60, 0, 0);
                break;
            case 3:
                giftTranArr[0].localPosition = new Vector3(-100f, 0, 0);
                giftTranArr[1].localPosition = Vector3.zero;
                giftTranArr[2].localPosition = new Vector3(100, 0, 0);
                break;
        }
    }

    public override void Show()
    {
        base.Show();
        // SetCancelBtn is passed in as the callback that chooses the button layout.
        PayUIConfigurator.PayUIConfig(PayType.DiscountGift, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Show);
    }

    /// <summary>
    /// With true, cancel and buy sit side by side at x -70 and 70. With false, close is shown
    /// instead and buy is centred at x 0.
    /// </summary>
    private void SetCancelBtn(bool state)
    {
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);
            goGetBtn.transform.localPosition = new Vector3(70, -155, 0);
            goCancelBtn.transform.localPosition = new Vector3(-70, -155, 0);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);
            goGetBtn.transform.localPosition = new Vector3(0, -155, 0);
        }
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.DiscountGiftBox);
        // This runs after the box is hidden through UIManager. The common gift offer comes first;
        // the guide appears only when no offer is shown and the challenge level is 1.
        if (UIManager.Instance.curBoxType == UIBoxType.LevelInfoBox)
        {
            if (PlatformSetting.Instance.IsOpenCommonGiftType && SingletonBase<PlayerData>.Instance.GetCommonGiftIsBuy() == false)
            {
                UIManager.Instance.Show(UIBoxType.CommonGift);
            }
            else if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == 1)
            {
                GameGuideBox.Instance.Show(UIGuideType.LevelInfoGuide, GameGuideType.Null);
            }
        }
    }

    #endregion

    #region 执行交互逻辑

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    #endregion

    #region 交互点击响应方法

    private void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The result arrives later through GetGiftPayCallBack, and the click is logged right after
        // the request, whatever the outcome.
        PayBuildPayManage.Instance.Pay((int)PayType.DiscountGift, GetGiftPayCallBack);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Click);
    }

    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    private void CancelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
    #endregion

	#region 购买成功后，回调方法
    private void GetGiftPayCallBack(string result)
    {
        // Only the exact string Success grants anything; any other result leaves the box open.
        if (result.CompareTo("Success") == 0)
        {
            PlayerData.ItemType[] itemTypeArr = PayJsonData.Instance.GetGiftItemsTypeArr(PayType.DiscountGift);
            int[] itemCountArr = PayJsonData.Instance.GetGiftItemsCountsArr(PayType.DiscountGift);
            for (int i = 0; i < itemTypeArr.Length; i++)
            {
                PlayerData.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
            }
            CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Pay);
            // The box is hidden after the items are granted, so any box that Hide opens sees the
            // added items.
            Hide();
        }
    }
    #endregion
}
