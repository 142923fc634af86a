/*
 * Runs the end-of-level result screen. On Show it picks the win or lose panel and credits score,
 * coins, eggs and fruit to PlayerData. It also reports achievements, daily missions and analytics
 * events. Control then passes through coroutines started by name: after half a second the star
 * rating is saved and earned stars are revealed one by one. Star-tier rewards are then credited,
 * and each newly earned tier's reward dialog is shown in turn. InitXunBaoData sets CurLevel,
 * StarCount and OldStarCount once, and every later step reads them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScoreBox : UIBoxBase
{
    public GameObject WinContent;
    public GameObject LoseContent;
    public Transform FrontStar;
    public Transform LevelGetObjectContain;
    public ParticleSystem XunBaoWinPS;
    public ParticleSystem XunBaoFirework;
    public EasyFontTextMesh levelScoreCount;
    public EasyFontTextMesh levelCoinCount;
    public EasyFontTextMesh levelAddCoinPercent;
    public EasyFontTextMesh levelAddScorePercent;

    //<>--等级奖励数据相关--<>
    private int CurLevel;
    private int MaxLevelGetKind;//最大可获得的水果种类数
    private struct LevelGet//水果数据结构
    {
        public PlayerData.ItemType fruitType;
        public int fruitCount;
    }
    private List<LevelGet> LevelGetList;//水果数据列表
    /// <summary>
    /// Star count stored for this level before the result is saved. Tiers above it, up to
    /// StarCount, count as newly earned.
    /// </summary>
    private int OldStarCount;
    private int StarCount;//星星数量

    //<>--星星特效相关--<>
    [HideInInspector]
    public bool payBoxHide = false;
    /// <summary>
    /// Scale given to each star just before it is revealed.
    /// </summary>
    [HideInInspector]
    public Vector3 FrontStarTempScale;
    private Transform FrontStarTempTran;
    private ParticleSystem FrontStarParticle;

    //<>--物品显示相关--<>
    public bool isGetAward = false;
    /// <summary>
    /// Together with isGetAward, this ends the final wait in SetLevelAwardIE. Within this class it
    /// is set true only when the level has no end gift.
    /// </summary>
    public bool IsTheLastAward = false;
    [HideInInspector]
    public Vector3 getAwardTempScale;
    private Transform getAwardTran;
    /// <summary>
    /// Set when the frontier level just cleared equals GlobalConst.UnLockWuJinLevel.
    /// </summary>
    private bool showWuJinFlag = false;

    public static ScoreBox Instance;
    /// <summary>
    /// Must run before Show, because LevelGetList is created only here and InitXunBaoData fills it.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        LevelGetList = new List<LevelGet>();
    }

    /// <summary>
    /// 显示关卡结果
    /// </summary>
    public override void Show()
    {
        base.Show();
        MonoSingletonBase<PublicSceneObject>.Instance.IsReceiveAndroidBackKeyEvent = true;
        if (!MonoSingletonBase<GameData>.Instance.isWin)
        {
            WinContent.SetActive(false);
            LoseContent.SetActive(true);
        }
        else
        {
            WinContent.SetActive(true);
            LoseContent.SetActive(false);
            MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.LevelClean_Total, SingletonBase<PlayerData>.Instance.GetSelectedLevel());
            MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.Victory_Count_Total, 1);

            //<>--广点版本的通关修改--<>
            if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangDian)
            {
                // On this pay version any win moves the challenge frontier straight to level 40,
                // unless it is already there.
                int maxLevel = 40;
                if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() != maxLevel)
                {
                    SingletonBase<PlayerData>.Instance.SetCurrentChallengeLevel(maxLevel);
                    for (int i = 1; i < maxLevel; i++)
                    {
                        if (SingletonBase<PlayerData>.Instance.GetLevelStarState(i) == 0)
                            SingletonBase<PlayerData>.Instance.SetLevelStarState(i, 0);
                    }
                }
            }
        }

        InitXunBaoData();
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillSmallStrange_Count_Total, MonoSingletonBase<GameData>.Instance.KillLittleCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.KillBoss_Count_Total, MonoSingletonBase<GameData>.Instance.KillBigCount);
        // Score and coin achievements and daily missions use the raw GameData totals, not the
        // bonus-adjusted amounts that SetGetInGame credits.
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Total, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectScore_Single, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);

        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.CollectCoin_Single, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.UseItem_Count_Total, MonoSingletonBase<GameData>.Instance.UsePropsCounts);

        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetCoin, (int)MonoSingletonBase<GameData>.Instance.CollectCoin);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.GetScore, (int)MonoSingletonBase<GameData>.Instance.ScoreCount);
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.ScoreBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
    }

    /// <summary>
    /// 每次显示是重置寻宝数据，开启活动
    /// </summary>
    private void InitXunBaoData()
    {
        //<>--初始化变量--<>
        CurLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        payBoxHide = false;
        MaxLevelGetKind = 5;
        // On a loss StarCount is forced to 0, so no star tier can be granted or shown.
        StarCount = MissionState.Instance.MissionAlreadyGet;
        if (!MonoSingletonBase<GameData>.Instance.isWin)
        {
            StarCount = 0;
        }
        if (StarCount > 0 && QualitySetting.IsHighQuality)
        {
            XunBaoWinPS.Play();
        }
        // This must be read before SetFrontStar saves the new rating. Otherwise it would equal
        // StarCount, and no tier would look newly earned.
        OldStarCount = SingletonBase<PlayerData>.Instance.GetLevelStarState(CurLevel);

        if (MonoSingletonBase<GameData>.Instance.isWin == true)
        {
            // On a win all three stars start hidden so ShowFrontStarEffect can reveal them one at
            // a time. On a loss that coroutine hides them itself.
            for (int i = 1; i <= 3; ++i)
            {
                FrontStar.FindChild("Star" + i).gameObject.SetActive(false);
            }
        }
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.ColorEgg, MonoSingletonBase<GameData>.Instance.curEggCount);
        // The counter is cleared after crediting, so showing the result again does not add the
        // same eggs twice.
        MonoSingletonBase<GameData>.Instance.curEggCount = 0;

        SetGetInGame();
        SetLevelGet();
        // Started by name, so the coroutine method must keep this exact name.
        StartCoroutine("InitXunBaoDataIE");

        if (MonoSingletonBase<GameData>.Instance.isWin == true)
        {
            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.LevelFinish, 1);
        }

        if (MonoSingletonBase<GameData>.Instance.isWin == true)
        {
            CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Level_, CurLevel.ToString(), "关卡结果", "胜利", "星星数目", StarCount.ToString());
            CollectInfoEvent.FinishLevel(CurLevel);
        }
        else
        {
            CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Level_, CurLevel.ToString(), "关卡结果", "失败", "星星数目", StarCount.ToString());
            CollectInfoEvent.FailLevel(CurLevel);
        }
    }

    IEnumerator InitXunBaoDataIE()
    {
        // Input is blocked on this layer during the star reveal. SetLevelAwardIE later switches it
        // to FirstDialog.
        EventLayerController.Instance.SetEventLayer(EventLayer.Nothing);

        yield return new WaitForSeconds(0.5f);

        SetFrontStar();
    }

    /// <summary>
    /// 设置星星特效是否显示
    /// </summary>
    void SetFrontStar()
    {
        if (MonoSingletonBase<GameData>.Instance.isWin)
        {
            showWuJinFlag = false;
            // Only clearing the frontier level advances it. With the frontier at 7, clearing level
            // 7 moves it to 8, while replaying level 4 leaves it at 7.
            if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == SingletonBase<PlayerData>.Instance.GetSelectedLevel())
            {
                if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == GlobalConst.UnLockWuJinLevel)
                {
                    showWuJinFlag = true;
                }
                SingletonBase<PlayerData>.Instance.SetCurrentChallengeLevel(SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() + 1);//获取下一关
            }
            // The stored rating only ever rises. With 2 stars stored, a 1-star win saves nothing,
            // and a 3-star win saves 3, reports 2 new stars and counts one three-star level.
            if (StarCount >= OldStarCount)
            {
                SingletonBase<PlayerData>.Instance.SetLevelStarState(CurLevel, StarCount);
                if (StarCount > OldStarCount)
                {
                    MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.LevelStart_Count_Tota, (StarCount - OldStarCount));
                    if (StarCount == 3)
                    {
                        MonoSingletonBase<AchievementCheckManager>.Instance.Check(AchievementType.ThreeStarLevel_Count_Total, 1);
                    }
                }
            }
        }

        // Runs on a loss as well, so the stars get hidden and the award steps still run.
        StartCoroutine("ShowFrontStarEffect");
    }

    /// <summary>
    /// 显示开始特效
    /// </summary>
    IEnumerator ShowFrontStarEffect()
    {
        for (int i = 1; i <= 3; i++)
        {
            FrontStarTempTran = FrontStar.FindChild("Star" + i);
            FrontStarParticle = FrontStarTempTran.FindChild("UI_xingxing").GetComponent<ParticleSystem>();
            // With StarCount 2 on a win, stars 1 and 2 are shown 0.4 s apart and star 3 is hidden.
            // Only revealed stars add a wait.
            if (i <= StarCount && MonoSingletonBase<GameData>.Instance.isWin == true)
            {
                DG.Tweening.DOTween.Kill("StarScale");
                FrontStarTempScale = new Vector3(1.0f, 1.0f, 1.0f);
                FrontStarTempTran.localScale = FrontStarTempScale;
                FrontStarTempTran.gameObject.SetActive(true);
                AudioManger.Instance.PlaySound(AudioManger.SoundName.Star);
                FrontStarParticle.Play();
                yield return new WaitForSeconds(0.4f);
            }
            else
            {
                FrontStarTempTran.gameObject.SetActive(false);
            }
        }
        // The firework and its 0.5 s wait follow only when stars were earned on a win with high
        // quality on. GetLevelAward then continues the chain in every case.
        if (StarCount > 0 && QualitySetting.IsHighQuality && MonoSingletonBase<GameData>.Instance.isWin == true)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.FireWork);
            XunBaoFirework.Play();
            yield return new WaitForSeconds(0.5f);
        }
        GetLevelAward();
    }

    /// <summary>
    /// Applies FrontStarTempScale to the star transform that ShowFrontStarEffect fetched last.
    /// </summary>
    private void UpdateStarScale()
    {
        FrontStarTempTran.localScale = FrontStarTempScale;
    }

    /// <summary>
    /// 设置游戏中获得的奖励，和保存游戏内数据
    /// </summary>
    void SetGetInGame()
    {
        // Bonus percentages are fractions added to 1. A score of 1000 with scoreAddPercent 0.15
        // credits 1150 and shows "15%".
        int scoreCount = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount * (1.0f + MonoSingletonBase<GameData>.Instance.scoreAddPercent));
        int coinCount = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.CollectCoin * (1.0f + MonoSingletonBase<GameData>.Instance.coinAddPercent));

        levelScoreCount.text = scoreCount.ToString();
        levelCoinCount.text = coinCount.ToString();
        levelAddCoinPercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.coinAddPercent * 100).ToString() + "%";
        levelAddScorePercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.scoreAddPercent * 100).ToString() + "%";


        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, coinCount);
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Score, scoreCount);
        if (PlatformSetting.Instance.isOpenGamePlayingActivity)
        {
            SingletonBase<PlayerData>.Instance.SetGamePlayingActivityScore(scoreCount + SingletonBase<PlayerData>.Instance.GetGamePlayingActivityScore());
        }
        if (PlatformSetting.Instance.isOpenLuckyNumbersActivity)
        {
            // The last-digit checks are exclusive, but the 168 check is separate. For example,
            // 2168 sets both the eight state and the one-six-eight state.
            if (scoreCount % 10 == 1)
            {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersOneState(true);
            }
            else if (scoreCount % 10 == 6)
            {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersSixState(true);
            }
            else if (scoreCount % 10 == 8)
            {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersEightState(true);
            }
            if (scoreCount % 1000 == 168)
            {
                SingletonBase<PlayerData>.Instance.SetLuckyNumbersOneSixEightState(true);
            }
        }
    }

    /// <summary>
    /// 设置游戏获得的水果奖励
    /// </summary>
    void SetLevelGet()//设置本关获得的水果，显示奖励(统一显示)
    {
        SetLevelGetList();
        int listCount = LevelGetList.Count;
        // Slot i uses child i-1 of LevelGetObjectContain, so it needs at least five children. If
        // only pear and grape were collected, slots 0 and 1 show them and slots 2 to 4 are hidden.
        for (int i = 1; i <= MaxLevelGetKind; i++)
        {
            if (i <= listCount)
            {
                LevelGetObjectContain.GetChild(i - 1).gameObject.SetActive(true);
                PlayerData.ItemType fruitType = LevelGetList[i - 1].fruitType;
                int fruitCount = LevelGetList[i - 1].fruitCount;
                tk2dSprite fruitSprite = LevelGetObjectContain.GetChild(i - 1).GetComponent<tk2dSprite>();
                tk2dTextMesh fruitCountText = LevelGetObjectContain.GetChild(i - 1).FindChild("CountText").GetComponent<tk2dTextMesh>();
                fruitCountText.text = "X" + fruitCount.ToString();
                fruitSprite.scale = new Vector3(0.7f, 0.7f, 0.7f);
                // The sprite name is the lower-cased enum name, so Apple uses the sprite "apple".
                fruitSprite.SetSprite(fruitType.ToString().ToLower());
                // Fruit is credited to the player while its slot is being filled.
                SingletonBase<PlayerData>.Instance.AddItemNum(fruitType, fruitCount);
            }
            else
            {
                LevelGetObjectContain.GetChild(i - 1).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only fruit with a positive count is listed, in a fixed order; each of the five kinds has a
    /// slot.
    /// </summary>
    void SetLevelGetList()
    {
        LevelGetList.Clear();
        // One struct value is reused. Both fields are set before each Add, and Add stores a copy,
        // so earlier entries are unchanged.
        LevelGet oneFruitData;
        if (MonoSingletonBase<GameData>.Instance.appleCount > 0)
        {
            oneFruitData.fruitType = PlayerData.ItemType.Apple;
            oneFruitData.fruitCount = MonoSingletonBase<GameData>.Instance.appleCount;
            LevelGetList.Add(oneFruitData);
        }
        if (MonoSingletonBase<GameData>.Instance.pearCount > 0)
        {
            oneFruitData.fruitType = PlayerData.ItemType.Pear;
            oneFruitData.fruitCount = MonoSingletonBase<GameData>.Instance.pearCount;
            LevelGetList.Add(oneFruitData);
        }
        if (MonoSingletonBase<GameData>.Instance.bananaCount > 0)
        {
            oneFruitData.fruitType = PlayerData.ItemType.Banana;
            oneFruitData.fruitCount = MonoSingletonBase<GameData>.Instance.bananaCount;
            LevelGetList.Add(oneFruitData);
        }
        if (MonoSingletonBase<GameData>.Instance.grapeCount > 0)
        {
            oneFruitData.fruitType = PlayerData.ItemType.Grape;
            oneFruitData.fruitCount = MonoSingletonBase<GameData>.Instance.grapeCount;
            LevelGetList.Add(oneFruitData);
        }
        if (MonoSingletonBase<GameData>.Instance.radishCount > 0)
        {
            oneFruitData.fruitType = PlayerData.ItemType.Radish;
            oneFruitData.fruitCount = MonoSingletonBase<GameData>.Instance.radishCount;
            LevelGetList.Add(oneFruitData);
        }
    }

    /// <summary>
    /// Every earned tier's items are credited before any reward dialog opens.
    /// </summary>
    void GetLevelAward()
    {
        for (int starLevel = 1; starLevel < 4; ++starLevel)
        {
            GetLevelAward(starLevel);
        }

        StartCoroutine("SetLevelAwardIE");
    }

    IEnumerator SetLevelAwardIE()
    {
        EventLayerController.Instance.SetEventLayer(EventLayer.FirstDialog);
        // GameRewardBox is opened up front only when new stars were earned. The tier loop then
        // fills it.
        if (StarCount > OldStarCount)
            GameUIManager.Instance.Show(UIBoxType.GameRewardBox);
        for (int starLevel = 1; starLevel < 4; ++starLevel)
        {
            ShowStarAward(starLevel);
            // Tiers that were not earned set the flag in ShowStarAward, so they pass without
            // waiting a frame.
            while (isGetAward == false)
            {
                yield return 0;
            }
        }
        // After a loss on pay versions other than these three, the one-key upgrade offer opens if
        // the selected model is below its maximum level.
        if (MonoSingletonBase<GameData>.Instance.isWin == false && PlatformSetting.Instance.PayVersionType != PayVersionItemType.ShenHe && PlatformSetting.Instance.PayVersionType != PayVersionItemType.ChangWan && PlatformSetting.Instance.PayVersionType != PayVersionItemType.GuangDian)
        {
            int modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
            int curLevel = IDTool.GetModelLevel(modelId);
            int maxLevel = ModelData.Instance.GetMaxLevel(modelId);
            if (curLevel < maxLevel)
            {
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Auto);
                OneKeyFullLevelBox.Instance.InitData(SingletonBase<PlayerData>.Instance.GetSelectedModel());
                GameUIManager.Instance.Show(UIBoxType.OneKeyFullLevelBox);
            }
        }

        if (LevelData.Instance.GetIsShowABGift(CurLevel) == true || LevelData.Instance.GetIsShowEndLevelGift(CurLevel) == true)
        {
            // Without new stars the reward box was not opened earlier, so on a win it is opened
            // here for the end gift.
            if (StarCount <= OldStarCount && MonoSingletonBase<GameData>.Instance.isWin == true)
            {
                GameUIManager.Instance.Show(UIBoxType.GameRewardBox);
            }
            GameRewardBox.Instance.InitData(AwardType.MiZhang, StarCount);
        }
        else
        {
            IsTheLastAward = true;
            isGetAward = true;
        }
        // After the tier loop isGetAward is already true. In the gift branch the wait then depends
        // on IsTheLastAward.
        while (isGetAward == false || IsTheLastAward == false)
        {
            yield return 0;
        }
    }

    void GetLevelAward(int starIndex)
    {
        string[] awardStr;
        string levelAwardStarStr = LevelData.Instance.GetLevelAwardStarStr(starIndex, CurLevel);
        awardStr = levelAwardStarStr.Split('|');
        bool isGetAwardFlag;
        // A tier is granted only if it lies above the stored rating and within the new one. With
        // old 1 and new 3, tiers 2 and 3 are granted, and replaying for the same stars grants
        // none.
        if (starIndex > OldStarCount && starIndex <= StarCount)
        {
            isGetAwardFlag = true;
        }
        else
        {
            isGetAwardFlag = false;
        }

        for (int i = 0; i < awardStr.Length; i++)
        {
            string[] awardItemData = awardStr[i].Split('=');
            // Entries are split on '|', and their fields on '='. Field 1 names the ItemType and
            // field 3 holds the count. Every entry is parsed even when the tier is not granted, so
            // a bad name, count or field count throws.
            PlayerData.ItemType itemTypeNameEnum = ((PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), awardItemData[1]));
            int itemCount = int.Parse(awardItemData[3]);
            if (isGetAwardFlag)
            {
                SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeNameEnum, itemCount);
            }
        }
    }

    void ShowStarAward(int starIndex)
    {
        isGetAward = false;
        bool isGetAwardFlag;
        if (starIndex > OldStarCount && starIndex <= StarCount)
        {
            isGetAwardFlag = true;
        }
        else
        {
            isGetAwardFlag = false;
        }

        if (isGetAwardFlag == true)
        {
            // The tier number is cast straight to AwardType, so the enum values 1 to 3 must stand
            // for the three star tiers.
            GameRewardBox.Instance.InitData((AwardType)starIndex, StarCount);
        }
        else
        {
            isGetAward = true;
        }
    }

    private void RestartOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        if (MonoSingletonBase<GameData>.Instance.IsWuJinMode == false)
        {
            // Outside endless mode a retry costs the level's Strength. Endless mode reloads the
            // game scene for free.
            int xiaoHao = LevelData.Instance.GetExpendPower(CurLevel);
            if (SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Strength) >= xiaoHao)
            {
                SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Strength, xiaoHao);
                GlobalConst.SceneName = SceneStyle.GameScene;
                LoadingPage.Instance.LoadScene();
            }
            else
            {
                if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.WangYi || PlatformSetting.Instance.PayVersionType == PayVersionItemType.LiBaoHei)
                {
                    // On these pay versions the power gift is shown with this method as its
                    // callback. Otherwise the player goes to character select.
                    GiftBox.Instance.Show(PayType.PowerGift, RestartOnClick);
                }
                else
                {
                    GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
                    GlobalConst.SceneName = SceneStyle.UIScene;
                    LoadingPage.Instance.LoadScene();
                }
            }
        }
        else
        {
            GlobalConst.SceneName = SceneStyle.GameScene;
            LoadingPage.Instance.LoadScene();
        }
    }
    private void NextLevelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        // Up to frontier level 5, the next screen is always character select. After that the first
        // matching gift check decides, in this order.
        if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() <= 5)
        {
            GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        }
        else
        {
            if (GlobalConst.IsSignIn == false || AutoGiftChecker.ForeseeAutoGiftCheck(PayType.DiscountGift) == true)
            {
                GlobalConst.ShowBoxType = UIBoxType.MainInterface;
            }
            else if (AutoGiftChecker.ForeseeAutoGiftCheck(PayType.CharactersGift) == true)
            {
                GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
            }
            else if (AutoGiftChecker.ForeseeAutoGiftCheck(PayType.NewPlayerGift) == true || AutoGiftChecker.ForeseeAutoGiftCheck(PayType.DoubleCoinGift) == true)
            {
                GlobalConst.ShowBoxType = UIBoxType.LevelSelectBox;
            }
            else
            {
                GlobalConst.ShowBoxType = UIBoxType.LevelInfoBox;
            }
        }
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }
    private void GuanKaXuanZeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GlobalConst.ShowBoxType = UIBoxType.LevelSelectBox;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    /// <summary>
    /// Opens the level select box on top without hiding this box or loading a scene.
    /// </summary>
    private void ShowDuplicateBox()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.LevelSelectBox);
    }

    /// <summary>
    /// Behaves the same as CloseWuJinQuiteOnClick: it returns to character select in the UI scene.
    /// </summary>
    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        Hide();
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    private void CloseWuJinQuiteOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        Hide();
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }
}
