/*
 * Shows an in-level pay gift and pauses the run while the box is open. Show lists the gift items
 * and lets PayUIConfigurator set the texts and buttons, with SetCancelBtn as its button-layout
 * callback. The Get button starts payment; only a "Success" result hides the box, adds the items
 * to PlayerData and then calls the handler given to Show. Hide always clears the GameData pause
 * flag.
 */
using PayBuild;
using UnityEngine;

/// <summary>
/// 关卡内礼包（关卡礼包、免费关卡礼包）。显示时暂停游戏，关闭时恢复；购买成功后发放礼包物品并回调。
/// </summary>
public class LevelGiftBox : UIBoxBase
{
    public static LevelGiftBox Instance;

    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public EasyFontTextMesh TitleText;
    public tk2dSprite CloseBtSprite;

    public Transform[] giftTranArr;
    public tk2dSprite[] IconSpriteArr;
    public tk2dTextMesh[] CountTextArr;

    private PayType payType;

    public delegate void GiftBuyEventHandler();
    private event GiftBuyEventHandler GiftBuyEvent;

    public override void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// isAuto：由关卡中的礼包道具弹出为 true，由界面按钮打开为 false。
    /// </summary>
    public void Show(PayType payType, GiftBuyEventHandler buyEvent, bool isAuto = false)
    {
        this.payType = payType;
        // Replaces any earlier handler, so only the handler from the latest Show runs after a
        // purchase.
        this.GiftBuyEvent = buyEvent;
        string[] iconArr = PayJsonData.Instance.GetGiftItemsIconArr(payType);
        int[] countArr = PayJsonData.Instance.GetGiftItemsCountsArr(payType);
        for (int i = 0; i < giftTranArr.Length; i++)
        {
            // Slots past the icon count are hidden: two icons in four slots show slots 0 and 1.
            // The slot, icon and count arrays share one index, so each must cover every slot used.
            giftTranArr[i].gameObject.SetActive(i < iconArr.Length);
            if (i < iconArr.Length)
            {
                IconSpriteArr[i].SetSprite(iconArr[i]);
                CountTextArr[i].text = "X" + countArr[i].ToString();
            }
        }
        MonoSingletonBase<GameData>.Instance.IsPause = true;
        base.Show();
        PayUIConfigurator.PayUIConfig(payType, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
    }

    public override void Hide()
    {
        base.Hide();
        MonoSingletonBase<GameData>.Instance.IsPause = false;
    }

    /// <summary>
    /// With a cancel button, Get and Cancel sit side by side at x 70 and -70 and the close button
    /// is hidden. Without one, the close button shows and Get is centered, while Cancel keeps its
    /// position.
    /// </summary>
    private void SetCancelBtn(bool state)
    {
        goCloseBtn.SetActive(!state);
        if (state)
        {
            goGetBtn.transform.localPosition = new Vector3(70, -120, 0);
            goCancelBtn.transform.localPosition = new Vector3(-70, -120, 0);
        }
        else
        {
            goGetBtn.transform.localPosition = new Vector3(0, -120, 0);
        }
    }

    private void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PayBuildPayManage.Instance.Pay((int)payType, GetGiftPayCallBack);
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

    private void GetGiftPayCallBack(string result)
    {
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        // Hiding first clears the pause flag before the items are added and the handler runs.
        Hide();
        PlayerData.ItemType[] itemTypeArr = PayJsonData.Instance.GetGiftItemsTypeArr(payType);
        int[] itemCountArr = PayJsonData.Instance.GetGiftItemsCountsArr(payType);
        for (int i = 0; i < itemTypeArr.Length; i++)
        {
            SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
        }
        if (GiftBuyEvent != null)
        {
            GiftBuyEvent();
        }
    }
}
