using UnityEngine;

/// <summary>
/// 一局游戏的数据. Init resets it from the save and the tables; setting a property with an event
/// raises that event with the new value.
/// </summary>
public class GameData : MonoSingletonBase<GameData>
{
    public delegate void PlayerDataChangeHandler(float value);
    public delegate void GameStateChangeHandler(bool isPause, bool isEnd);

    public event PlayerDataChangeHandler CollectCoinEvent;
    public event PlayerDataChangeHandler ScoreCountEvent;
    public event PlayerDataChangeHandler RunDistanceEvent;
    public event PlayerDataChangeHandler PlayerHPEvent;
    /// <summary>
    /// Sends the energy as a part of maxEnergyNum, so a full meter is 1.
    /// </summary>
    public event PlayerDataChangeHandler PlayerEnergyEvent;
    public event PlayerDataChangeHandler CoinMultipleEvent;
    public event PlayerDataChangeHandler ScoreMultipleEvent;
    public event System.Action<PlayerState> PlayerStateChangeEvent;
    public event GameStateChangeHandler GameStateChangeEvent;

    //<>--角色--<>
    public int selectedModelId;
    public int selectedModelType;
    public float playerAttack;
    public float coinAddPercent;
    public float scoreAddPercent;
    private float maxPlayerHP;

    //<>--模式和状态--<>
    public bool IsWuJinMode;
    public bool isTiaoZhanModel;
    public bool isSpaceGame;
    public bool isStartRun;
    public bool isWin;
    public bool IsDead;
    public bool isMagnet;
    public bool isProtectShield;
    public bool isInvincible;
    public bool isClearObstacle;
    public bool isMustKill;
    public bool isRide;
    public int CurRoadIndex;
    public int WuJinHighestScore;

    //<>--速度和道具时间--<>
    public float runSpeed;
    public float origRunSpeed;
    public float maxRunSpeed;
    public float magnetTime;
    public float protectShieldTime;
    public float speedUpTime;
    public float superPowerTime;
    public float aircraftTime;
    public float commonAircraftTime;
    public float mustKillDistance;
    public float maxEnergyNum;
    public float coinDoubleRate;
    public float scoreDoubleRate;

    //<>--统计--<>
    public int curEggCount;
    public int appleCount;
    public int pearCount;
    public int bananaCount;
    public int grapeCount;
    public int radishCount;
    public int UsePropsCounts;
    public int collectPropCount;
    public int KillLittleCount;
    public int KillBigCount;
    public int KillHaMa;
    public int KillBianFu;
    public int KillHeichihei;
    public int KillWugong;
    public int KillEyu;
    public int KillZhizhu;
    public int KillMeiNv;
    public int JumpObstacleCount;
    public int RollObstacleCount;
    public int XiahuaRollAndJumpCount;
    public int TuoBusObstacleCount;
    public int DodgeRollStoneCount;
    public int DodgePortraitstoneCount;
    public int JumpCarCount;
    public int HitBowie;
    public int bossObsCount;
    public int hitBossObsCount;
    public int bossAttackCount;
    public int hitBossAttackCount;

    private float collectCoin;
    public float CollectCoin
    {
        get { return collectCoin; }
        set { collectCoin = value; if (CollectCoinEvent != null) CollectCoinEvent(value); }
    }

    private float scoreCount;
    public float ScoreCount
    {
        get { return scoreCount; }
        set { scoreCount = value; if (ScoreCountEvent != null) ScoreCountEvent(value); }
    }

    private float runDistance;
    public float RunDistance
    {
        get { return runDistance; }
        set { runDistance = value; if (RunDistanceEvent != null) RunDistanceEvent(value); }
    }

    private float playerHP;
    public float PlayerHP
    {
        get { return playerHP; }
        set { playerHP = value; if (PlayerHPEvent != null) PlayerHPEvent(value); }
    }

    private float curEnergyNum;
    public float CurEnergyNum
    {
        get { return curEnergyNum; }
        set
        {
            // The meter holds at most maxEnergyNum.
            curEnergyNum = Mathf.Min(value, maxEnergyNum);
            if (PlayerEnergyEvent != null) PlayerEnergyEvent(curEnergyNum / maxEnergyNum);
        }
    }

    private float coinMultiple;
    public float CoinMultiple
    {
        get { return coinMultiple; }
        set { coinMultiple = value; if (CoinMultipleEvent != null) CoinMultipleEvent(value); }
    }

    private float scoreMultiple;
    public float ScoreMultiple
    {
        get { return scoreMultiple; }
        set { scoreMultiple = value; if (ScoreMultipleEvent != null) ScoreMultipleEvent(value); }
    }

    private bool isItemDoubleCoinState;
    /// <summary>
    /// 双倍金币道具: turning it on doubles the run's coin multiple, as the HUD's double coin button does.
    /// </summary>
    public bool IsItemDoubleCoinState
    {
        get { return isItemDoubleCoinState; }
        set { if (value && !isItemDoubleCoinState) CoinMultiple *= 2; isItemDoubleCoinState = value; }
    }

    private bool isItemDoubleScoreState;
    /// <summary>
    /// 双倍分数道具: doubles the run's score multiple the same way.
    /// </summary>
    public bool IsItemDoubleScoreState
    {
        get { return isItemDoubleScoreState; }
        set { if (value && !isItemDoubleScoreState) ScoreMultiple *= 2; isItemDoubleScoreState = value; }
    }

    private PlayerState curPlayerState;
    public PlayerState CurPlayerState
    {
        get { return curPlayerState; }
        set { curPlayerState = value; if (PlayerStateChangeEvent != null) PlayerStateChangeEvent(value); }
    }

    private bool isPause;
    public bool IsPause
    {
        get { return isPause; }
        set { isPause = value; if (GameStateChangeEvent != null) GameStateChangeEvent(value, false); }
    }

    /// <summary>
    /// 每局开始时重置: the selected character gives HP, attack and the bonus percents; the mode
    /// comes from the save; speeds and item times start from plain values.
    /// </summary>
    public void Init()
    {
        selectedModelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        selectedModelType = IDTool.GetModelType(selectedModelId);
        maxPlayerHP = ModelData.Instance.GetHP(selectedModelId);
        playerAttack = ModelData.Instance.GetAttack(selectedModelId);
        coinAddPercent = ModelData.Instance.GetCoinAddPercent(selectedModelId);
        scoreAddPercent = ModelData.Instance.GetScoreAddPercent(selectedModelId);

        IsWuJinMode = SingletonBase<PlayerData>.Instance.IsWuJinGameMode();
        isTiaoZhanModel = SingletonBase<PlayerData>.Instance.GetGameMode() == PlayerData.GameMode.TiaoZhan.ToString();
        WuJinHighestScore = SingletonBase<PlayerData>.Instance.GetWuJinHighestScore();
        isSpaceGame = false;
        isStartRun = false;
        isWin = false;
        IsDead = false;
        isMagnet = false;
        isProtectShield = false;
        isInvincible = false;
        isClearObstacle = false;
        isMustKill = false;
        isRide = false;
        IsItemDoubleCoinState = false;
        IsItemDoubleScoreState = false;
        CurRoadIndex = 0;

        runSpeed = 20;
        origRunSpeed = 20;
        maxRunSpeed = 30;
        magnetTime = 10;
        protectShieldTime = 10;
        speedUpTime = 5;
        superPowerTime = 5;
        aircraftTime = 8;
        commonAircraftTime = 5;
        mustKillDistance = 100;
        maxEnergyNum = 100;
        // 宠物技能: the selected pet's percent is the chance that a prop's coins (罗素, type 1) or
        // score (风定行, type 2) come doubled.
        int petId = SingletonBase<PlayerData>.Instance.GetSelectedPet();
        coinDoubleRate = IDTool.GetModelType(petId) == 1 ? PetData.Instance.GetSkill1Percent(petId) : 0;
        scoreDoubleRate = IDTool.GetModelType(petId) == 2 ? PetData.Instance.GetSkill1Percent(petId) : 0;

        curEggCount = appleCount = pearCount = bananaCount = grapeCount = radishCount = 0;
        UsePropsCounts = collectPropCount = KillLittleCount = KillBigCount = 0;
        KillHaMa = KillBianFu = KillHeichihei = KillWugong = KillEyu = KillZhizhu = KillMeiNv = 0;
        JumpObstacleCount = RollObstacleCount = XiahuaRollAndJumpCount = TuoBusObstacleCount = 0;
        DodgeRollStoneCount = DodgePortraitstoneCount = JumpCarCount = HitBowie = 0;
        bossObsCount = hitBossObsCount = bossAttackCount = hitBossAttackCount = 0;

        // Set through the properties so the HUD shows the starting values.
        CollectCoin = 0;
        ScoreCount = 0;
        RunDistance = 0;
        PlayerHP = maxPlayerHP;
        CurEnergyNum = 0;
        CoinMultiple = 1;
        ScoreMultiple = 1;
        CurPlayerState = PlayerState.Null;
        IsPause = false;
    }

    /// <summary>
    /// 吃到一个水果: it counts into its kind, the fruit's type in the item table.
    /// </summary>
    public void AddFruit(ItemType fruitType)
    {
        switch (fruitType)
        {
            case ItemType.Apple: appleCount++; break;
            case ItemType.Pear: pearCount++; break;
            case ItemType.Banana: bananaCount++; break;
            case ItemType.Grape: grapeCount++; break;
            case ItemType.Radish: radishCount++; break;
        }
    }

    /// <summary>
    /// At 0 HP the runner dies: the run is paused and the revive box opens. A hit that leaves HP
    /// plays the hit animation when isHitBack.
    /// </summary>
    public void ReducePlayerHP(float hurtValue, bool isHitBack, bool isFallDown)
    {
        if (IsDead)
        {
            return;
        }
        PlayerHP = Mathf.Max(PlayerHP - hurtValue, 0);
        AnimatorManager anim = PlayerController.Instance.GetComponentInChildren<AnimatorManager>();
        if (PlayerHP > 0)
        {
            if (isHitBack)
            {
                anim.BeHit();
            }
            return;
        }
        IsDead = true;
        if (isFallDown)
        {
            anim.FallDown();
        }
        else
        {
            anim.Dead();
        }
        IsPause = true;
        GameUIManager.Instance.Show(UIBoxType.GameRebornBox);
    }

    public void AddPlayerHP(float value)
    {
        PlayerHP = Mathf.Min(PlayerHP + value, maxPlayerHP);
    }

    /// <summary>
    /// 复活: full HP, the boss resumes and the runner runs again.
    /// </summary>
    public void Reborn()
    {
        IsDead = false;
        PlayerHP = maxPlayerHP;
        IsPause = false;
        BossManager.Instance.Reborn();
        PlayerController.Instance.StartRun();
    }

    /// <summary>
    /// Ends the run as a loss; the result box of the mode opens.
    /// </summary>
    public void Loss()
    {
        isWin = false;
        isStartRun = false;
        if (GameStateChangeEvent != null) GameStateChangeEvent(true, true);
        GameUIManager.Instance.Show(UIBoxType.ScoreBox);
    }
}
