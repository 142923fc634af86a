/*
 * Runs the revive offer box. Show picks a one-time free revive with a guide or the paid revive,
 * then lets PayUIConfigurator lay out texts and buttons through SetCancelBtn. RebornOnClick spends
 * in-game currency when PayJsonData says the revive uses props, and otherwise calls the platform
 * pay manager. A Success result revives through Reborn, which hides the box before
 * GameData.Reborn, while Close and Cancel both hide it and end the run through GameData.Loss.
 */
using UnityEngine;

public class RebornBox : UIBoxBase
{
    public static RebornBox Instance;
    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;

    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh loseCoinCountText;

    public EasyFontTextMesh TitleText;
    public GameObject TitleSprite;

    public EasyFontTextMesh PayBtText;

    public tk2dSprite CloseBtSprite;

    public BoxCollider BtnBoxCollider;
    /// <summary>
    /// 复活消费内容框
    /// </summary>
    public GameObject RebornCostContent;

    public tk2dSprite RebornCostType;

    public tk2dTextMesh RebornCostCount;

    /// <summary>
    /// Set in Show, FreeReborn when the guide flag is on and Reborn otherwise, and read by
    /// RebornOnClick.
    /// </summary>
    private PayType payType;

    public override void Init()
    {
        Instance = this;
        // These two pay version types get a text title from PayJsonData; every other type shows
        // the title sprite.
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe
            || PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian)
        {
            TitleText.text = PayJsonData.Instance.GetGiftTitle(PayType.Reborn);
            TitleText.gameObject.SetActive(true);
            TitleSprite.SetActive(false);
        }
        else
        {
            TitleText.gameObject.SetActive(false);
            TitleSprite.SetActive(true);
        }
    }

    public override void Show()
    {
        base.Show();
        // Collected coins are cut to a whole number, so 37.8 shows as 37.
        loseCoinCountText.text = ((int)GameData.Instance.CollectCoin).ToString();
        if (PlayerData.Instance.GetShowRebornGuide())
        {
            GameGuideBox.Instance.Show(UIGuideType.GameRebornGuide, GameGuideType.Null);
            // The flag is cleared at once, so the free revive is offered only while the stored
            // flag was still set.
            PlayerData.Instance.SetShowRebornGuide(false);
            payType = PayType.FreeReborn;
        }
        else
        {
            payType = PayType.Reborn;
            // With props payment the cost icon and count are shown; otherwise the cost box hides
            // and a gift-show event is logged.
            if (PayJsonData.Instance.GetUsePropsState(PayType.Reborn))
            {
                this.RebornCostContent.SetActive(true);
                this.RebornCostType.SetSprite(PayJsonData.Instance.GetPropsCostIcon(PayType.Reborn));
                this.RebornCostCount.text = PayJsonData.Instance.GetPropsCostCount(PayType.Reborn).ToString();
            }
            else
            {
                this.RebornCostContent.SetActive(false);
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Reborn, GiftEventType.Show);
            }
        }
        PayUIConfigurator.PayUIConfig(payType,
            TitleText,
            HintText1,
            HintText2,
            null,
            null,
            goGetBtn,
            goCancelBtn,
            CloseBtSprite,
            SetCancelBtn);
    }

    /// <summary>
    /// Left empty, so the back action does nothing while this box is open.
    /// </summary>
    public override void Back()
    {
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.GameRebornBox);
    }

    private void SetCancelBtn(bool state)
    {
        // True shows Cancel and Get side by side at x -80 and 80; false shows the close button and
        // centres Get at x 0.
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);
            goGetBtn.transform.localPosition = new Vector3(80f, -140f, 0);
            goCancelBtn.transform.localPosition = new Vector3(-80f, -140f, 0);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);
            goGetBtn.transform.localPosition = new Vector3(0f, -140f, 0);
        }
    }

    private void PayCallBack(string result)
    {
        // Any result other than exactly Success is ignored.
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        Reborn();
        // The pay event is logged only when the revive was not paid with props.
        if (!PayJsonData.Instance.GetUsePropsState(PayType.Reborn))
        {
            CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Reborn, GiftEventType.Pay);
        }
    }

    public void RebornOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        if (PayJsonData.Instance.GetUsePropsState(payType))
        {
            int payCount = PayJsonData.Instance.GetPropsCostCount(payType);
            PlayerData.ItemType costItemType = PayJsonData.Instance.GetPropsCostType(payType);
            // Enough currency is spent and then handled as a successful payment; a shortfall opens
            // the coin or jewel gift box with Reborn as its callback, spending nothing here.
            if (PlayerData.Instance.GetItemNum(costItemType) >= payCount)
            {
                PlayerData.Instance.ReduceItemNum(costItemType, payCount);
                PayCallBack("Success");
            }
            else
            {
                PayType type = costItemType == PlayerData.ItemType.Coin ? PayType.CoinGift : PayType.JewelGift;
                GiftBox.Instance.Show(type, this.Reborn);
            }
        }
        else
        {
            // The external path passes PayType.Reborn as an int and reports back through
            // PayCallBack.
            PayBuild.PayBuildPayManage.Instance.Pay((int)PayType.Reborn, PayCallBack);
            CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Reborn, GiftEventType.Click);
        }
    }

    public void Reborn()
    {
        // Hides the box first, then lets GameData revive the player.
        Hide();
        GameData.Instance.Reborn();
    }

    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
        // Same as Cancel: the box hides and the run ends through GameData.Loss.
        GameData.Instance.Loss();
    }

    private void CancelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GameData.Instance.Loss();
    }
}
