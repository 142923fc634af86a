/*
 * Fills a pay dialog from the two pay tables, both keyed by the PayType value. The title comes
 * from PayJsonData, and the description and price come from PayData. PlatformSetting's pay version
 * then decides whether the cancel button shows.
 */
using System;
using UnityEngine;

/// <summary>
/// 按支付表设置支付界面的标题、提示文本和按钮。
/// 审核、畅玩、广点版本显示取消按钮，其它版本只显示关闭按钮。
/// </summary>
public class PayUIConfigurator
{
    public static void PayUIConfig(PayType payType, EasyFontTextMesh titleText, EasyFontTextMesh hintText1, EasyFontTextMesh hintText2, EasyFontTextMesh descText1, EasyFontTextMesh descText2, GameObject getBtn, GameObject cancelBtn, tk2dSprite closeBtSprite, Action<bool> setCancelBtn)
    {
        int payIndex = (int)payType;
        titleText.text = PayJsonData.Instance.GetGiftTitle(payType);
        hintText1.text = PayData.Instance.GetDesc(payIndex);
        // The float is appended with default formatting, so a cost of 2 prints as 2 and 0.1 prints
        // as 0.1.
        hintText2.text = "资费：" + PayData.Instance.GetCost(payIndex) + "元";
        PayVersionItemType versionType = PlatformSetting.Instance.PayVersionType;
        bool isShowCancel = versionType == PayVersionItemType.ShenHe || versionType == PayVersionItemType.ChangWan || versionType == PayVersionItemType.GuangDian;
        getBtn.SetActive(true);
        cancelBtn.SetActive(isShowCancel);
        // setCancelBtn is optional. When it is given, it receives the same flag that sets the
        // cancel button's visibility.
        if (setCancelBtn != null)
        {
            setCancelBtn(isShowCancel);
        }
    }
}
