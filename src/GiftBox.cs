/*
 * Shows a gift popup for a pay type that the caller chooses, through the static Instance that Init
 * sets. Show(PayType, handler) stores the pay type and an optional buy handler and fills up to two
 * item slots. It then asks UIManager (in the title scene) or GameUIManager (elsewhere) to show the
 * box. The stored payType then drives the pay layout, the analytics events and the payment
 * request. A successful payment hides the box, grants the items, runs the handler and logs a pay
 * event.
 */
using DG.Tweening;
using PayBuild;
using System;
using UnityEngine;

public class GiftBox : UIBoxBase
{
    /// <summary>
    /// Init assigns this, and callers use it to call Show(PayType, handler); it holds the last box
    /// whose Init ran.
    /// </summary>
    public static GiftBox Instance;

    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public EasyFontTextMesh TitleText;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public BoxCollider BtnBoxCollider;
    /// <summary>
    /// Only Show(PayType, handler) sets this. The parameterless Show, GetOnClick and the pay
    /// callback read it, and Hide leaves it unchanged.
    /// </summary>
    private PayType payType;

    public Transform[] giftTranArr;
    public tk2dSprite[] IconSpriteArr;
    public tk2dTextMesh[] CountTextArr;

    public delegate void GiftBuyEventHandler();
    /// <summary>
    /// Each Show(PayType, handler) call replaces this rather than adding to it, so only the latest
    /// caller's handler runs; it is null when no handler is passed.
    /// </summary>
    private event GiftBuyEventHandler GiftBuyEvent;

    #region 初始化
    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        base.Show();
        PayUIConfigurator.PayUIConfig(payType, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
        // Only coin, jewel and power gifts send an event; other pay types log nothing. Click and
        // pay events use the same mapping.
        switch (payType)
        {
            case PayType.CoinGift:
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_CoinGift, GiftEventType.Show);
                break;
            case PayType.JewelGift:
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_JewelGift, GiftEventType.Show);
                break;
            case PayType.PowerGift:
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_StrengthGift, GiftEventType.Show);
                break;
        }
    }

    /// <summary>
    /// With true, cancel and buy sit at x -70 and 70. With false, close is shown and buy is centred
    /// at x 0. Both layouts use the row at y -120.
    /// </summary>
    private void SetCancelBtn(bool state)
    {
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);
            goGetBtn.transform.localPosition = new Vector3(70, -120, 0);
            goCancelBtn.transform.localPosition = new Vector3(-70, -120, 0);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);
            goGetBtn.transform.localPosition = new Vector3(0, -120, 0);
        }
    }

    public override void Hide()
    {
        base.Hide();
        // The scene decides which manager hides the box, matching the manager that Show(PayType,
        // handler) used to open it.
        if (GlobalConst.SceneName == GlobalConst.SceneType.Title)
        {
            UIManager.Instance.Hide(UIBoxType.GiftBox);
        }
        else
        {
            GameUIManager.Instance.Hide(UIBoxType.GiftBox);
            // The pause is lifted only when the player UI is current after this box is hidden, so
            // closing onto another box keeps the game paused.
            if(GameUIManager.Instance.curBoxType == UIBoxType.GamePlayerUI)
            {
                GameData.Instance.IsPause = false;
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
    #region 外部调用相关
    /// <summary>
    /// The content is filled before the manager is asked to show the box, because the parameterless
    /// Show reads the payType set here.
    /// </summary>
    public void Show(PayType payType, GiftBuyEventHandler buyEvent = null)
    {
        this.payType = payType;
        this.GiftBuyEvent = buyEvent;
        this.TitleText.text = PayJsonData.Instance.GetGiftTitle(this.payType);
        string[] iconArr = PayJsonData.Instance.GetGiftItemsIconArr(this.payType);
        int[] countArr = PayJsonData.Instance.GetGiftItemsCountsArr(this.payType);
        // Icons and counts are paired by index; a count of 10 shows as X10.
        for (int i = 0; i < iconArr.Length; i++)
        {
            IconSpriteArr[i].SetSprite(iconArr[i]);
            CountTextArr[i].text = "X" + countArr[i].ToString();
        }
        // Only two slots exist here, so a one-item gift hides slot 1.
        for (int i = iconArr.Length; i < 2; i++)
        {
            giftTranArr[i].gameObject.SetActive(false);
        }
        // One item is centred; two items sit at x -60 and 60.
        switch (iconArr.Length)
        {
            case 1:
                giftTranArr[0].localPosition = Vector3.zero;
                break;
            case 2:
                giftTranArr[0].localPosition = new Vector3(-60f, 0, 0);
                giftTranArr[1].localPosition = new Vector3(60f, 0, 0);
                break;
        }
        if (GlobalConst.SceneName == GlobalConst.SceneType.Title)
        {
            UIManager.Instance.Show(UIBoxType.GiftBox);
        }
        else
        {
            GameUIManager.Instance.Show(UIBoxType.GiftBox);
        }
    }
    #endregion
    #region 交互点击响应方法
    private void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // The result comes back through GetGiftPayCallBack, and the click is logged right after
        // the request, whatever the outcome.
        PayBuildPayManage.Instance.Pay((int)payType, GetGiftPayCallBack);
        switch (payType)
        {
            case PayType.CoinGift:
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_CoinGift, GiftEventType.Click);
                break;
            case PayType.JewelGift:
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_JewelGift, GiftEventType.Click);
                break;
            case PayType.PowerGift:
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_StrengthGift, GiftEventType.Click);
                break;
        }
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
        // Only the exact string Success counts; any other result leaves the box open and grants
        // nothing.
        if (result.CompareTo("Success") == 0)
        {
            // The box is hidden before the grant, which still works because Hide leaves payType
            // unchanged.
            Hide();

            PlayerData.ItemType[] itemTypeArr = PayJsonData.Instance.GetGiftItemsTypeArr(this.payType);
            int[] itemCountArr = PayJsonData.Instance.GetGiftItemsCountsArr(this.payType);
            for (int i = 0; i < itemTypeArr.Length; i++)
            {
                PlayerData.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
            }
            // The handler runs after AddItemNum has been called for every item.
            if (GiftBuyEvent!=null)
            {
                GiftBuyEvent();
            }
            switch (payType)
            {
                case PayType.CoinGift:
                    CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_CoinGift, GiftEventType.Pay);
                    break;
                case PayType.JewelGift:
                    CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_JewelGift, GiftEventType.Pay);
                    break;
                case PayType.PowerGift:
                    CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_StrengthGift, GiftEventType.Pay);
                    break;
            }
        }
    }
    #endregion
}
