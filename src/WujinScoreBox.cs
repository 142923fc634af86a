/*
 * Shows the endless-mode result box. Show runs InitWuJinData, which fills the coin, score and
 * bonus labels, adds coins and score to player data, updates the best-score record, starts the
 * delayed fireworks and reports a finished run. Show then runs the achievement and daily-mission
 * checks. The two click handlers leave the box: one goes to character selection in the UI scene
 * and one restarts the game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WujinScoreBox : UIBoxBase {

    public EasyFontTextMesh scoreCount;

    public EasyFontTextMesh coinCount;

    public EasyFontTextMesh addCoinPercent;

    public EasyFontTextMesh addScorePercent;

    public EasyFontTextMesh recordCountText;

    public ParticleSystem WuJinWinPS;

    public ParticleSystem WuJinFireWork;
	
	public override	void Init () {
        base.Init();
    }

    //显示界面
    public override	void Show () {
        base.Show();
        InitWuJinData();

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

    //初始话无尽界面
    void InitWuJinData()
    {
        // Coin and score are the rounded GameData totals. The bonus percentages are only displayed
        // here and are not multiplied in.
        int coin = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.CollectCoin);
        int score = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.ScoreCount);
        if(QualitySetting.IsHighQuality)
            WuJinWinPS.Play();
        addCoinPercent.text = Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.coinAddPercent*100) + "%加成";
        addScorePercent.text =  Mathf.RoundToInt(MonoSingletonBase<GameData>.Instance.scoreAddPercent*100) + "%加成";
        coinCount.text = coin.ToString();
        scoreCount.text = score.ToString();
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin,coin);
        SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Score, score);
        if (PlatformSetting.Instance.isOpenGamePlayingActivity)
        {
            // Adds onto the stored activity score instead of replacing it, so each run contributes
            // its score.
            SingletonBase<PlayerData>.Instance.SetGamePlayingActivityScore(score + SingletonBase<PlayerData>.Instance.GetGamePlayingActivityScore());
        }
        // A tie keeps the stored record. Only a strictly higher score is shown and saved; for
        // example, a record of 500 and a score of 620 shows 620 and saves it.
        if (score <= MonoSingletonBase<GameData>.Instance.WuJinHighestScore)
        {
            recordCountText.text = MonoSingletonBase<GameData>.Instance.WuJinHighestScore.ToString();
        }
        else
        {
            recordCountText.text = score.ToString();
            //保存玩家当前历史最高分
            SingletonBase<PlayerData>.Instance.SetWuJinHighestScore(score);
        }
        StartCoroutine("InitWuJinDataIE");
        CollectInfoEvent.FinishLevel(0); 


        //更新无尽模式次数数据
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.WuJinFinish, 1);

    }

    //烟花
    IEnumerator InitWuJinDataIE()
    {
        // On low quality, the sound and the effect are both skipped, but the delay still runs.
        yield return new  WaitForSeconds(0.8f);
        if (QualitySetting.IsHighQuality)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.FireWork);
            WuJinFireWork.Play();
        }

    }
    void GuanKaXuanZeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GlobalConst.ShowBoxType = UIBoxType.CharacterSelectBox;
        GlobalConst.SceneName = SceneStyle.UIScene;
        LoadingPage.Instance.LoadScene();
    }

    void RestartOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // Only the target scene is set. Unlike GuanKaXuanZeOnClick, the box is not hidden and
        // ShowBoxType keeps its current value.
        GlobalConst.SceneName = SceneStyle.GameScene;
        LoadingPage.Instance.LoadScene();
    }
}
