/*
 * Shows the challenge-mode result box and pays out its rewards. Show runs InitTiaozhanData, which
 * first calls SetProp to pick a reward tier, lay out up to three item icons and grant those items.
 * It then totals coins and the final score, writes both to the labels and adds them to player
 * data. The shared coin and score fields carry values from SetProp into InitTiaozhanData, so that
 * order matters. Achievement and daily-mission checks follow, and a delayed coroutine plays the
 * fireworks.
 */
using UnityEngine;
using System.Collections;

public class TiaoZhanScoreBox : UIBoxBase {

    public EasyFontTextMesh scoreCount;

    public EasyFontTextMesh coinCount;

    public EasyFontTextMesh addCoinPercent;

    public EasyFontTextMesh addScorePercent;

    public ParticleSystem WuJinWinPS;

    public ParticleSystem WuJinFireWork;

    public tk2dSprite[] propSpriteArray;

    public EasyFontTextMesh[] propCountArray;

    public tk2dSprite bossSprite;

    private int coin;

    private int score;

    private int rewardId = 1;

    public override	void Init () {
        base.Init();
    }

    //显示界面
    public override	void Show () {
        base.Show();
        // Runs before the checks below. Those checks read the raw GameData values, not the
        // bonus-adjusted score shown in the box.
        InitTiaozhanData();

        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillSmallStrange_Count_Total, MonoSingletonBase<GameData>.Instance.KillLittleCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillBoss_Count_Total, MonoSingletonBase<GameData>.Instance.KillBigCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Total, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Single, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectCoin_Single, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.UseItem_Count_Total, MonoSingletonBase<GameData>.Instance.UsePropsCounts);

        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetCoin, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetScore, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
    }

    //隐藏界面
    public override	void Hide () {
        base.Hide();
    }

    public override void Back()
    {
        base.Back();
    }

    //初始化挑战信息
    void InitTiaozhanData()
    {
        //初始化boss图片
        string iconName = ChallengeModeData.Instance.GetIconNameByLevel(SingletonBase<PlayerData>.Instance.GetTiaoZhanLevel());
        bossSprite.SetSprite(iconName);

        //初始化道具
        SetProp();

        //初始化金币
        coin += Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.CollectCoin);
        // The bonus covers reward coins and collected coins together. For example, 50 reward coins
        // plus 100 collected with coinAddPercent 0.2 gives round(150 × 1.2) = 180.
        coin = Mathf.RoundToInt(coin * (1 + MonoSingletonBase<GameData>.Instance.coinAddPercent));
        //初始化分数
        score = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount);
        // Each boss obstacle not hit earns GetEludeObs points, and the next line does the same for
        // boss attacks. For example, ScoreCount 1000 with 3 of 10 obstacles hit at 20 points adds
        // 140, 1 of 5 attacks hit at 30 points adds 120, and scoreAddPercent 0.1 gives round(1260
        // × 1.1) = 1386.
        score += (MonoSingletonBase<GameData>.Instance.bossObsCount - MonoSingletonBase<GameData>.Instance.hitBossObsCount) * BossAddScore.Instance.GetEludeObs();
        score += (MonoSingletonBase<GameData>.Instance.bossAttackCount - MonoSingletonBase<GameData>.Instance.hitBossAttackCount) * BossAddScore.Instance.GetEludeBossAttack();
        score = Mathf.RoundToInt(score * (1 + MonoSingletonBase<GameData>.Instance.scoreAddPercent));
        if(QualitySetting.IsHighQuality)
            WuJinWinPS.Play();
        // Shown as a rounded whole percent, so 0.25 displays as 25%.
        addCoinPercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.coinAddPercent * 100) + "%";
        addScorePercent.text =  Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.scoreAddPercent * 100) + "%";
        coinCount.text = coin.ToString();
        scoreCount.text = score.ToString();
        
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin,coin);
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Score, score);
        if (PlatformSetting.Instance.isOpenGamePlayingActivity)
        {
            SingletonBase<PlayerData>.Instance.SetGamePlayingActivityScore(score + SingletonBase<PlayerData>.Instance.GetGamePlayingActivityScore());
        }

        // Started by name, so the string must match the coroutine method's name.
        StartCoroutine("InitWuJinDataIE");
        CollectInfoEvent.FinishLevel(0); 

        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.WuJinFinish, 1);
    }

    //设置道具
    void SetProp()
    {
        score = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount);
        score = Mathf.RoundToInt(score * (1 + MonoSingletonBase<GameData>.Instance.scoreAddPercent));
        // The tier comes from the base score with its bonus but without the boss dodge points
        // added later. The displayed score can therefore be higher than the score used here.
        rewardId = TiaoZhanScoreData.Instance.GetScoreId(SingletonBase<PlayerData>.Instance.GetTiaoZhanLevel().ToString(), score);
        var rewardList = TiaoZhanRewardData.Instance.GetRewardList(rewardId);
        int index = 0;
        // Entries with id 1 add to coin instead of taking a slot. Every other entry fills the next
        // icon slot and is granted at once. Once three slots are filled the loop stops, so any
        // later entries, coin ones included, are not counted.
        for(int i=0;i<rewardList.Count;i++)
        {
            if (index >= 3)
                break;
            if (rewardList[i].id == 1)
            {
                coin += rewardList[i].count;
            }
            else
            {
                string iconName = RewardData.Instance.GetIconName(rewardList[i].id);
                propSpriteArray[index].SetSprite(iconName);
                propCountArray[index].text = "X" + rewardList[i].count;
                propSpriteArray[index].gameObject.SetActive(true);

                SingletonBase<PlayerData>.Instance.AddItemNum(RewardData.Instance.GetItemType(rewardList[i].id), rewardList[i].count);
                index++;
            }  
        }
        //排列
        float posX = -80f;
        float length = 80;
        // Two filled slots sit at x = -50 and 50 with a step of 100. Zero, one or three filled
        // slots use x = -80, 0 and 80 with a step of 80.
        if(index == 2)
        {
            posX = -50f;
            length = 100f;
        }else if(index == 3)
        {
            posX = -80f;
            length = 80;
        } 
        for (int i = 0; i < propSpriteArray.Length; i++)
        {
            // Slots from index onward are hidden but still repositioned.
            if (i <= index - 1)
                propSpriteArray[i].gameObject.SetActive(true);
            else
                propSpriteArray[i].gameObject.SetActive(false);
            Vector3 localPos = propSpriteArray[i].transform.localPosition;
            localPos.x = posX + i * length;
            propSpriteArray[i].transform.localPosition = localPos;
        }
    }

    //烟花

    IEnumerator InitWuJinDataIE()
    {
        yield return new  WaitForSeconds(0.8f);
        if (QualitySetting.IsHighQuality)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.FireWork);
            WuJinFireWork.Play();
        }
    }

    /// <summary>
    /// The next box type and the target scene are set before LoadScene, which is the last step.
    /// </summary>
    void SureOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }
}
