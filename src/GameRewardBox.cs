/*
 * Fills the reward box for one star award or for the MiZhang award, and decides when the box may
 * close. InitData stores the award type and the number of stars earned, then shows one
 * AwardContain child per award record. GetOnClick uses those two stored values to close the box
 * only after the last award of the run has been claimed.
 */
using UnityEngine;

/// <summary>
/// 结算时的星级奖励（及秘藏奖励）界面。每次领取设置 ScoreBox.Instance.isGetAward，
/// 秘藏奖励为最后一个奖励，领取后设置 IsTheLastAward；最后一个奖励领取后关闭界面。
/// </summary>
public class GameRewardBox : UIBoxBase
{
    public static GameRewardBox Instance;

    public EasyFontTextMesh TitleText;
    /// <summary>
    /// 每个子物体一个奖励物品：tk2dSprite 图标，子物体 CountText 显示数量
    /// </summary>
    public Transform AwardContain;

    private AwardType awardType;
    private int starCount;

    public override void Init()
    {
        Instance = this;
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.GameRewardBox);
    }

    /// <summary>
    /// 星级奖励读取关卡表中该星的奖励，记录以'|'分隔，字段以'='分隔（序号=物品类型=图标=数量）。
    /// </summary>
    public void InitData(AwardType awardType, int starCount)
    {
        this.awardType = awardType;
        this.starCount = starCount;
        // Stays empty for the MiZhang award, so every AwardContain child is hidden for it.
        string[] awardStr = new string[0];
        if (awardType == AwardType.MiZhang)
        {
            TitleText.text = "秘藏奖励";
        }
        else
        {
            // The numeric value of the award type is the star number: value 2 gives the title
            // "2星奖励" and reads the column LevelAwardStarStr2.
            TitleText.text = (int)awardType + "星奖励";
            awardStr = LevelData.Instance.GetLevelAwardStarStr((int)awardType, SingletonBase<PlayerData>.Instance.GetSelectedLevel()).Split('|');
        }
        for (int i = 0; i < AwardContain.childCount; i++)
        {
            Transform awardTran = AwardContain.GetChild(i);
            awardTran.gameObject.SetActive(i < awardStr.Length);
            if (i < awardStr.Length)
            {
                // For a record "1=Coin=icon_coin=500", the sprite is set to "icon_coin" and the
                // count text to "X500".
                string[] awardItemData = awardStr[i].Split('=');
                awardTran.GetComponent<tk2dSprite>().SetSprite(awardItemData[2]);
                awardTran.FindChild("CountText").GetComponent<tk2dTextMesh>().text = "X" + awardItemData[3];
            }
        }
    }

    private void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        ScoreBox.Instance.isGetAward = true;
        if (awardType == AwardType.MiZhang)
        {
            ScoreBox.Instance.IsTheLastAward = true;
            Hide();
        }
        else if ((int)awardType == starCount && !IsShowMiZhang())
        {
            Hide();
        }
    }

    /// <summary>
    /// ScoreBox 在最后一个星级奖励之后是否还会给秘藏奖励
    /// </summary>
    private bool IsShowMiZhang()
    {
        int curLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        return LevelData.Instance.GetIsShowABGift(curLevel) || LevelData.Instance.GetIsShowEndLevelGift(curLevel);
    }
}
