/*
 * Runs the in-game HUD. Init binds six item slots to their item types and initializes the mission
 * widgets only in XunBao mode. It also subscribes to the PlayerData count-change events so each
 * slot's number follows the stored count. The item button handlers spend an owned item or, when
 * none is left, buy one with the currency BuySkillData names. If funds are short, they pause the
 * game and open a GiftBox with themselves as the callback, so the same checks run again. After
 * spending, each item handler raises UsePropsCounts and starts an effect on PlayerController or
 * doubles a GameData multiplier, while coroutines flash the bottom slots early in a run and slide
 * the boss hint bars apart.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerUI : UIBoxBase
{
    /// <summary>
    /// Set by Init to the most recently initialized panel; the count-change handlers below write
    /// through it rather than through this.
    /// </summary>
    public static PlayerUI Instance;

    /// <summary>
    /// 技能Panel
    /// </summary>
    public GameObject SkillPanel;
    public GameObject GiftBtn;
    public GameObject OpenSkill;

    /// <summary>
    /// 磁铁生效时间进度条
    /// </summary>
    public UIProgress MagnetTimeProgress;
    /// <summary>
    /// 护罩生效时间进度条
    /// </summary>
    public UIProgress ShieldTimeProgress;

    public UIItemData MagnetItemData;
    public UIItemData ShieldItemData;
    public UIItemData SuperPowerItemData;
    public UIItemData AircraftItemData;
    public UIItemData DoubleCoinItemData;
    public UIItemData DoubleScoreItemData;

    public tk2dSprite AircraftSprite;
    public tk2dSprite DoubleCoinSprite;
    public tk2dSprite DoubleScoreSprite;

    public ShowMission showMission;
    public MissionState missionState;

    /// <summary>
    /// Every object in this list is deactivated by HideBossModelButton, and nothing in this class
    /// shows them again.
    /// </summary>
    public List<GameObject> hideButtonInBossModel;

    /// <summary>
    /// Scratch copies of item counts, read from PlayerData at the start of each use handler and
    /// written back after a decrement; nothing else here reads them.
    /// </summary>
    private int magnetNum;
    private int doubleCoinNum;
    private int doubleScoreNum;
    private int shieldNum;
    private int superPowerNum;
    private int aircraftNum;

    public Transform bossUpBarTran;
    public Transform bossDownBarTran;

    /// <summary>
    /// ShowBossHint overwrites this with 3 before IEBossHint counts it down in unpaused seconds.
    /// </summary>
    private float bossHintTime = 4f;
    /// <summary>
    /// Units per second each boss bar travels, so over a 3-second hint each bar moves 300 units.
    /// </summary>
    private float moveSpeed = 100f;

    public override void Init()
    {
        Instance = this;
        MagnetItemData.Init(PlayerData.ItemType.Magnet);
        ShieldItemData.Init(PlayerData.ItemType.ProtectShield);
        SuperPowerItemData.Init(PlayerData.ItemType.SuperPower);
        AircraftItemData.Init(PlayerData.ItemType.Aircraft);
        DoubleCoinItemData.Init(PlayerData.ItemType.DoubleCoin);
        DoubleScoreItemData.Init(PlayerData.ItemType.DoubleScore);

        // In any mode other than XunBao the mission state panel is hidden and neither mission
        // widget is initialized.
        if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.XunBao.ToString())
        {
            showMission.Init();
            missionState.Init();
        }
        else
        {
            missionState.gameObject.SetActive(false);
        }

        // These handlers are added on every Init call; OnDestroy removes them.
        SingletonBase<PlayerData>.Instance.MagnetChangeEvent += MagnetChange;
        SingletonBase<PlayerData>.Instance.ShieldChangeEvent += ShieldChange;
        SingletonBase<PlayerData>.Instance.SuperPowerChangeEvent += SuperPowerChange;
        SingletonBase<PlayerData>.Instance.AircraftChangeEvent += AircraftChange;
        SingletonBase<PlayerData>.Instance.DoubleCoinChangeEvent += DoubleCoinChange;
        SingletonBase<PlayerData>.Instance.DoubleScoreChangeEvent += DoubleScoreChange;
    }

    void OnDestroy()
    {
        // Unsubscribes from the PlayerData singleton so its events stop calling into this
        // destroyed panel.
        SingletonBase<PlayerData>.Instance.MagnetChangeEvent -= MagnetChange;
        SingletonBase<PlayerData>.Instance.ShieldChangeEvent -= ShieldChange;
        SingletonBase<PlayerData>.Instance.SuperPowerChangeEvent -= SuperPowerChange;
        SingletonBase<PlayerData>.Instance.AircraftChangeEvent -= AircraftChange;
        SingletonBase<PlayerData>.Instance.DoubleCoinChangeEvent -= DoubleCoinChange;
        SingletonBase<PlayerData>.Instance.DoubleScoreChangeEvent -= DoubleScoreChange;
    }

    public override void Show()
    {
        //游戏开始时 打开界面
        base.Show();
    }

    public override void Hide()
    {
        //游戏结束或暂停 关闭界面
        base.Hide();
        // After the base hide, GameUIManager is also told to hide the GamePlayerUI box.
        GameUIManager.Instance.Hide(UIBoxType.GamePlayerUI);
    }

    //暂停 相当于点击暂停按钮
    public override void Back()
    {
        // Does the same as PauseOnClick: the click sound, then the pause box.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameUIManager.Instance.Show(UIBoxType.GamePauseBox);
    }

    /// <summary>
    /// 开启界面
    /// </summary>
    public void ShowPanel()
    {
        SkillPanel.SetActive(true);
        GiftBtn.SetActive(true);
        // As in Init, the mission state is only shown again in XunBao mode, while HidePanel hides
        // it in every mode.
        if (SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.XunBao.ToString())
        {
            missionState.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void HidePanel()
    {
        SkillPanel.SetActive(false);
        GiftBtn.SetActive(false);
        missionState.gameObject.SetActive(false);
    }

    /// <summary>
    /// 底部技能条显示
    /// </summary>
    public void ShowBottomSkill()
    {
        // Both double slots are shown and each gets its own flashing coroutine, which hides that
        // slot once the run reaches 180 distance.
        OpenSkill.SetActive(true);
        DoubleCoinItemData.gameObject.SetActive(true);
        DoubleScoreItemData.gameObject.SetActive(true);
        StartCoroutine(FlashingEffect(DoubleCoinSprite, DoubleCoinItemData.gameObject));
        StartCoroutine(FlashingEffect(DoubleScoreSprite, DoubleScoreItemData.gameObject));
    }

    /// <summary>
    /// Fades the sprite's alpha down fast and up slowly until GameData.RunDistance reaches 180,
    /// then deactivates spriteGO. From alpha 1 it falls at 3 per second, taking about a third of a
    /// second to go below 0, then rises at 1 per second back to 1, and repeats. It ends early
    /// without hiding spriteGO when the sprite's own active flag is off; only activeSelf is
    /// checked, not the parents'.
    /// </summary>
    private IEnumerator FlashingEffect(tk2dSprite sprite, GameObject spriteGO)
    {
        Color color = sprite.color;
        float alphaSpeed = 1f;
        while (GameData.Instance.RunDistance < 180)
        {
            if (!sprite.gameObject.activeSelf)
                yield break;
            if (color.a < 0)
            {
                alphaSpeed = -1f;
            }
            else if (color.a >= 1f)
            {
                alphaSpeed = 3f;
            }
            // A positive alphaSpeed lowers alpha and a negative one raises it, so the sign picked
            // above sets the direction.
            color.a -= Time.deltaTime * alphaSpeed;
            sprite.color = color;
            yield return 0;
        }

        spriteGO.SetActive(false);
    }

    #region 按钮响应
    //暂停按钮
    private void PauseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameUIManager.Instance.Show(UIBoxType.GamePauseBox);
    }

    //礼包栏
    private void GiftBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // LevelGiftBuySuccessCallBack is handed to the gift box as its success action.
        LevelGiftBox.Instance.Show(PayType.LevelGift, LevelGiftBuySuccessCallBack, false);
    }

    //等级礼包奖励事件
    private void LevelGiftBuySuccessCallBack()
    {
        // Refills current energy to the maximum.
        GameData.Instance.CurEnergyNum = GameData.Instance.maxEnergyNum;
    }

    //使用磁铁按钮响应
    private void UseMagnetOnClick()
    {
        // This returns before the click sound, so the button stays silent while the player is
        // enlarged.
        if (GameData.Instance.CurPlayerState == PlayerState.Enlarge)
            return;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // A dead player or an already running magnet ends the handler after the sound, with
        // nothing spent.
        if (GameData.Instance.IsDead)
            return;
        if (GameData.Instance.isMagnet)
            return;

        magnetNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Magnet);
        // With none owned, one is bought at the cost and currency of this handler's BuySkillData
        // entry and used at once; int.Parse throws if the cost text is not a whole number.
        // Example: a cost of 50 coins with 120 owned leaves 70 and goes on to start the magnet.
        if (magnetNum <= 0)
        {
            // 弹出购买
            int BuyMagnetCost = int.Parse(BuySkillData.Instance.GetCost(8));
            PlayerData.ItemType BuyMagnetType = BuySkillData.Instance.GetBuyType(8);
            if (PlayerData.Instance.GetItemNum(BuyMagnetType) >= BuyMagnetCost)
            {
                PlayerData.Instance.ReduceItemNum(BuyMagnetType, BuyMagnetCost);

                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Magnet_Buy, "关卡模式", PlayerData.Instance.GetGameMode(), "选择关卡", "Level_" + PlayerData.Instance.GetSelectedLevel());
            }
            else
            {
                // When funds are short, the game is paused and a coin or jewel gift box opens
                // according to the currency, with this handler as its callback so the whole check
                // repeats; nothing is spent here.
                GameData.Instance.IsPause = true;
                if (BuyMagnetType == PlayerData.ItemType.Coin)
                {
                    GiftBox.Instance.Show(PayType.CoinGift, UseMagnetOnClick);
                }
                else
                {
                    GiftBox.Instance.Show(PayType.JewelGift, UseMagnetOnClick);
                }
                return;
            }
        }
        else
        {
            // An owned magnet is spent by writing back the count minus one.
            magnetNum--;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.Magnet, magnetNum);
        }

        // Reached only after an item was either spent or bought.
        GameData.Instance.UsePropsCounts++;

        PlayerController.Instance.StartMagnet(GameData.Instance.magnetTime);
    }

    /// <summary>
    /// 使用护盾
    /// </summary>
    private void UseShieldOnClick()
    {
        // Follows the same steps as UseMagnetOnClick, using the shield's BuySkillData entry, flag
        // and effect.
        if (GameData.Instance.CurPlayerState == PlayerState.Enlarge)
            return;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        if (GameData.Instance.IsDead)
            return;
        if (GameData.Instance.isProtectShield)
            return;

        shieldNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield);
        if (shieldNum <= 0)
        {
            int BuyShieldCost = int.Parse(BuySkillData.Instance.GetCost(3));
            PlayerData.ItemType BuyShieldType = BuySkillData.Instance.GetBuyType(3);
            if (PlayerData.Instance.GetItemNum(BuyShieldType) >= BuyShieldCost)
            {
                PlayerData.Instance.ReduceItemNum(BuyShieldType, BuyShieldCost);
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.ProtectShield_Buy, "关卡模式", PlayerData.Instance.GetGameMode(), "选择关卡", "Level_" + PlayerData.Instance.GetSelectedLevel());
            }
            else
            {
                GameData.Instance.IsPause = true;
                if (BuyShieldType == PlayerData.ItemType.Coin)
                    GiftBox.Instance.Show(PayType.CoinGift, UseShieldOnClick);
                else
                    GiftBox.Instance.Show(PayType.JewelGift, UseShieldOnClick);
                return;
            }
        }
        else
        {
            shieldNum--;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.ProtectShield, shieldNum);
        }
        // Writes shieldNum to the stored count again, whichever branch ran above.
        PlayerData.Instance.SetItemNum(PlayerData.ItemType.ProtectShield, shieldNum);
        GameData.Instance.UsePropsCounts++;

        // Shows the shield for GameData.protectShieldTime.
        PlayerController.Instance.ShowProtectShield(GameData.Instance.protectShieldTime);
    }

    //使用超能按钮响应
    private void UseSuperPowerOnClick()
    {
        // Gated by PlayerController.IsCanEnlarge instead of the player-state check; a refusal
        // returns before the sound.
        if (!PlayerController.Instance.IsCanEnlarge())
            return;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        if (GameData.Instance.IsDead)
            return;
        superPowerNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.SuperPower);
        if (superPowerNum <= 0)
        {
            // 弹出购买
            int BuySuperPowerCost = int.Parse(BuySkillData.Instance.GetCost(7));
            PlayerData.ItemType BuySuperPowerType = BuySkillData.Instance.GetBuyType(7);
            if (PlayerData.Instance.GetItemNum(BuySuperPowerType) >= BuySuperPowerCost)
            {
                PlayerData.Instance.ReduceItemNum(BuySuperPowerType, BuySuperPowerCost);
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.SuperPower_Buy, "关卡模式", PlayerData.Instance.GetGameMode(), "选择关卡", "Level_" + PlayerData.Instance.GetSelectedLevel());
            }
            else
            {
                GameData.Instance.IsPause = true;
                if (BuySuperPowerType == PlayerData.ItemType.Coin)
                    GiftBox.Instance.Show(PayType.CoinGift, UseSuperPowerOnClick);
                else
                    GiftBox.Instance.Show(PayType.JewelGift, UseSuperPowerOnClick);
                return;
            }
        }
        else
        {
            superPowerNum--;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.SuperPower, superPowerNum);
        }

        GameData.Instance.UsePropsCounts++;

        // Enlarges the player for GameData.superPowerTime.
        PlayerController.Instance.StartEnlarge(GameData.Instance.superPowerTime);
    }

    //使用道具双倍金币
    private void UseDoubleCoinOnClick()
    {
        // Unlike the three handlers above, there is no player-state gate, and the OpenSkill sound
        // plays before the dead check.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.OpenSkill);

        if (GameData.Instance.IsDead)
            return;

        doubleCoinNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.DoubleCoin);
        if (doubleCoinNum <= 0)
        {
            // 弹出购买
            int BuyDoubleCoinCost = int.Parse(BuySkillData.Instance.GetCost(5));
            PlayerData.ItemType BuyDoubleCoinType = BuySkillData.Instance.GetBuyType(5);
            if (PlayerData.Instance.GetItemNum(BuyDoubleCoinType) >= BuyDoubleCoinCost)
            {
                PlayerData.Instance.ReduceItemNum(BuyDoubleCoinType, BuyDoubleCoinCost);
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.DoubleCoin_Buy, "关卡模式", PlayerData.Instance.GetGameMode(), "选择关卡", "Level_" + PlayerData.Instance.GetSelectedLevel());
            }
            else
            {
                GameData.Instance.IsPause = true;
                if (BuyDoubleCoinType == PlayerData.ItemType.Coin)
                    GiftBox.Instance.Show(PayType.CoinGift, UseDoubleCoinOnClick);
                else
                    GiftBox.Instance.Show(PayType.JewelGift, UseDoubleCoinOnClick);
                return;
            }
        }
        else
        {
            doubleCoinNum--;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.DoubleCoin, doubleCoinNum);
        }
        GameData.Instance.UsePropsCounts++;

        // Doubles the coin multiplier, so 1 becomes 2; the slot is then hidden, so it is used at
        // most once until the slot is shown again.
        GameData.Instance.CoinMultiple *= 2;

        DoubleCoinItemData.gameObject.SetActive(false);
    }

    //使用道具双倍得分
    private void UseDoubleScoreOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.OpenSkill);

        if (GameData.Instance.IsDead)
            return;

        doubleScoreNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.DoubleScore);
        if (doubleScoreNum <= 0)
        {
            // 弹出购买
            int BuyDoubleScoreCost = int.Parse(BuySkillData.Instance.GetCost(6));
            PlayerData.ItemType BuyDoubleScoreType = BuySkillData.Instance.GetBuyType(6);
            if (PlayerData.Instance.GetItemNum(BuyDoubleScoreType) >= BuyDoubleScoreCost)
            {
                PlayerData.Instance.ReduceItemNum(BuyDoubleScoreType, BuyDoubleScoreCost);
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.DoubleScore_Buy, "关卡模式", PlayerData.Instance.GetGameMode(), "选择关卡", "Level_" + PlayerData.Instance.GetSelectedLevel());
            }
            else
            {
                GameData.Instance.IsPause = true;
                if (BuyDoubleScoreType == PlayerData.ItemType.Coin)
                    GiftBox.Instance.Show(PayType.CoinGift, UseDoubleScoreOnClick);
                else
                    GiftBox.Instance.Show(PayType.JewelGift, UseDoubleScoreOnClick);
                return;
            }
        }
        else
        {
            doubleScoreNum--;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.DoubleScore, doubleScoreNum);
        }
        GameData.Instance.UsePropsCounts++;

        // As with coins, the score multiplier doubles, so 2 would become 4, and the slot hides.
        GameData.Instance.ScoreMultiple *= 2;

        DoubleScoreItemData.gameObject.SetActive(false);
    }

    //使用飞机
    private void UseAircraftOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.OpenSkill);

        if (GameData.Instance.IsDead)
            return;

        aircraftNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Aircraft);
        if (aircraftNum <= 0)
        {
            // 弹出购买
            int BuyAircraftCost = int.Parse(BuySkillData.Instance.GetCost(4));
            PlayerData.ItemType BuyAircraftType = BuySkillData.Instance.GetBuyType(4);
            if (PlayerData.Instance.GetItemNum(BuyAircraftType) >= BuyAircraftCost)
            {
                PlayerData.Instance.ReduceItemNum(BuyAircraftType, BuyAircraftCost);
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Aircraft_Buy, "关卡模式", PlayerData.Instance.GetGameMode(), "选择关卡", "Level_" + PlayerData.Instance.GetSelectedLevel());
            }
            else
            {
                GameData.Instance.IsPause = true;
                if (BuyAircraftType == PlayerData.ItemType.Coin)
                    GiftBox.Instance.Show(PayType.CoinGift, UseAircraftOnClick);
                else
                    GiftBox.Instance.Show(PayType.JewelGift, UseAircraftOnClick);
                return;
            }
        }
        else
        {
            aircraftNum--;
            PlayerData.Instance.SetItemNum(PlayerData.ItemType.Aircraft, aircraftNum);
        }
        GameData.Instance.UsePropsCounts++;

        // Starts flight for GameData.aircraftTime and then hides the aircraft slot.
        PlayerController.Instance.StartFly(GameData.Instance.aircraftTime);
        AircraftItemData.gameObject.SetActive(false);
    }
    #endregion

    #region 广播事件
    //磁铁道具变化广播
    private void MagnetChange(int magnet)
    {
        // Shows the new count from PlayerData on the slot of the static Instance panel.
        Instance.MagnetItemData.SetNumberText(magnet);
    }

    //护盾道具变化广播
    private void ShieldChange(int shield)
    {
        Instance.ShieldItemData.SetNumberText(shield);
    }

    //超能道具变化广播
    private void SuperPowerChange(int superPower)
    {
        Instance.SuperPowerItemData.SetNumberText(superPower);
    }

    //飞机道具变化广播
    private void AircraftChange(int aircraft)
    {
        Instance.AircraftItemData.SetNumberText(aircraft);
    }

    //双倍金币道具变化广播
    private void DoubleCoinChange(int doubleCoin)
    {
        Instance.DoubleCoinItemData.SetNumberText(doubleCoin);
    }

    //双倍得分道具变化广播
    private void DoubleScoreChange(int doubleScore)
    {
        Instance.DoubleScoreItemData.SetNumberText(doubleScore);
    }
    #endregion

    //显示磁铁时间进度
    public void ShowMagnetProgress(float progressTime)
    {
        // The magnet bar sits at y -60 when a shield is already running and at y 160 otherwise.
        // ShowShieldProgress mirrors this, so a bar started while the other effect runs takes the
        // lower place.
        if (GameData.Instance.isProtectShield)
        {
            MagnetTimeProgress.transform.localPosition = new Vector3(-195, -60, 0);
        }
        else
        {
            MagnetTimeProgress.transform.localPosition = new Vector3(-195, 160, 0);
        }
        MagnetTimeProgress.StartCountDown(progressTime);
    }

    //显示护罩时间进度
    public void ShowShieldProgress(float progressTime)
    {
        if (GameData.Instance.isMagnet)
        {
            ShieldTimeProgress.transform.localPosition = new Vector3(-195, -60, 0);
        }
        else
        {
            ShieldTimeProgress.transform.localPosition = new Vector3(-195, 160, 0);
        }
        ShieldTimeProgress.StartCountDown(progressTime);
    }

    public void HideBossModelButton()
    {
        // Deactivates each listed object in order.
        for (int i = 0; i < hideButtonInBossModel.Count; i++)
        {
            hideButtonInBossModel[i].SetActive(false);
        }
    }

    public void ShowBossHint()
    {
        // Shows the bars' shared parent, which IEBossHint hides again at the end.
        bossUpBarTran.parent.gameObject.SetActive(true);
        // Each call restarts the hint with a full 3 seconds.
        bossHintTime = 3;
        // Started and stopped by name, because StopCoroutine with a string only stops coroutines
        // started with that string; a repeated call restarts the slide instead of running two.
        StopCoroutine("IEBossHint");
        StartCoroutine("IEBossHint");
    }

    private IEnumerator IEBossHint()
    {
        while (bossHintTime > 0)
        {
            // Paused frames neither count down nor move the bars, so the 3 seconds are unpaused
            // time.
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }
            float dt = Time.deltaTime;
            bossHintTime -= dt;
            // The top bar moves right and the bottom bar left at moveSpeed, for example 100 units
            // per second, which is 300 units each over a full hint.
            bossUpBarTran.Translate(Vector3.right * moveSpeed * dt);
            bossDownBarTran.Translate(Vector3.left * moveSpeed * dt);
            yield return null;
        }
        bossUpBarTran.parent.gameObject.SetActive(false);
    }
}
