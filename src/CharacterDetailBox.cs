/*
 * Runs a character detail screen that browses every model in a carousel and lets the player summon
 * or upgrade the one shown. InitData spawns one pooled instance per entry of allModelState, the
 * array holding each model's current id, and modelIndex picks the entry on screen. SetInfo
 * rebuilds every label, icon and button from that entry and also saves it as the selected model,
 * so it runs after each browse, upgrade or external change. Left, right and swipe input start the
 * ChangeModelAnim coroutine, and IsCanSelect blocks further clicks until it finishes.
 */
using DG.Tweening;
using UnityEngine;

public class CharacterDetailBox : UIBoxBase
{
    /// <summary>
    /// Set in Init to the box being initialised, so other code can reach the live box.
    /// </summary>
    public static CharacterDetailBox Instance;

    public Transform modelListContainer;
    public PagePoint pagePoint;
    public EasyFontTextMesh titleText;
    public EasyFontTextMesh skillName;
    public EasyFontTextMesh skillText;
    public EasyFontTextMesh upgradeBtnText;
    public EasyFontTextMesh ScoreAddText;
    public EasyFontTextMesh CoinAddText;
    public EasyFontTextMesh UpgradeCost;
    public EasyFontTextMesh upgradeTips;

    public tk2dSprite costTypeSprite;
    public tk2dSprite skillIconSprite;

    public GameObject upgradeBtnGO;
    public GameObject OnekeyFullLevelBtnGO;
    public GameObject maxLevelBtnGO;

    public ParticleSystem ChangeModelPS;
    public ParticleSystem LevelupPS;

    /// <summary>
    /// Index into allModelState and the parallel arrays of the model on screen; browsing wraps it
    /// within 0 to modelCount - 1.
    /// </summary>
    public int modelIndex;

    private int modelLevel;
    private int modelType;
    private int modelId;
    /// <summary>
    /// Shared scratch id that several methods overwrite before use; at level 0 it is the stored id
    /// plus one, so a locked model is shown with its first-level data.
    /// </summary>
    private int showModelId;
    private int maxModelId;

    /// <summary>
    /// Holds the current id of each model; upgrade paths and UpgradeEvent write new ids into it.
    /// </summary>
    private int[] allModelState;
    private int modelCount;

    private AnimatorManager[] modelAnims;
    private PlayerShowParticleController[] playerShowPS;

    private Transform[] modelTranArr;

    /// <summary>
    /// Seconds between idle show animations, used by PlayAnim to schedule PlayModelAnim.
    /// </summary>
    private float randomDeltaTime = 10f;
    /// <summary>
    /// False while a model-change coroutine runs; the upgrade, one-key and browse handlers return
    /// at once while it is false.
    /// </summary>
    private bool IsCanSelect = true;
    public Transform hpFront;

    private Vector3 downPos;
    private Vector3 upPos;

    /// <summary>
    /// Subscribing before InitData means upgrades reported by PlayerData reach UpgradeEvent;
    /// OnDestroy removes the same handler.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent += UpgradeEvent;
        InitData();
    }

    void OnDestroy()
    {
        SingletonBase<PlayerData>.Instance.UpdateModelChangeEvent -= UpgradeEvent;
    }

    private void InitData()
    {
        modelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();
        // Assumes model types are numbered from 1 in the same order as allModelState, so type 1
        // maps to index 0.
        modelIndex = IDTool.GetModelType(modelId) - 1;
        allModelState = ModelData.Instance.GetAllModelIds();
        modelCount = allModelState.Length;
        modelTranArr = new Transform[modelCount];
        modelAnims = new AnimatorManager[modelCount];
        playerShowPS = new PlayerShowParticleController[modelCount];
        PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["ModelPool"];
        for (int i = 0; i < modelCount; i++)
        {
            modelLevel = IDTool.GetModelLevel(allModelState[i]);
            // A level-0 (not yet summoned) model spawns the prefab of the next id so it is shown
            // as its first level.
            if (modelLevel == 0)
            {
                showModelId = allModelState[i] + 1;
            }
            else
            {
                showModelId = allModelState[i];
            }

            Transform modelTran = pool.Spawn(ModelData.Instance.GetPrefabName(showModelId));
            modelTran.name = ModelData.Instance.GetPrefabName(showModelId);
            modelTran.parent = modelListContainer;
            modelTran.localScale = Vector3.one;
            modelTran.localPosition = Vector3.zero;
            modelTran.localEulerAngles = new Vector3(0, 0, 0);
            modelAnims[i] = modelTran.GetComponent<AnimatorManager>();
            modelAnims[i].Init(true);
            modelAnims[i].Idle();
            // Every spawned model starts hidden; Show and ChangeModelAnim activate only the ones
            // on screen.
            modelTran.gameObject.SetActive(false);
            modelTranArr[i] = modelTran;
            playerShowPS[i] = modelTran.GetComponent<PlayerShowParticleController>();
            playerShowPS[i].Init(showModelId, modelTranArr[i]);
        }
        SetInfo();
        // The pager gets the model count and the starting page from the selected model.
        pagePoint.Init(modelCount, modelIndex, true);
    }

    /// <summary>
    /// Sets the layer on the whole hierarchy recursively, so each child is set once directly and
    /// once again on its own recursive call.
    /// </summary>
    private void SetGameObjectLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        foreach (Transform child in trans)
        {
            child.gameObject.layer = layer;
            SetGameObjectLayer(child, layer);
        }
    }

    /// <summary>
    /// Refreshes the panel for allModelState[modelIndex] and writes that id back as the selected
    /// model in PlayerData.
    /// </summary>
    public void SetInfo()
    {
        if (IDTool.GetModelLevel(allModelState[modelIndex]) == 0)
        {
            showModelId = allModelState[modelIndex] + 1;
        }
        else
        {
            showModelId = allModelState[modelIndex];
        }

        modelLevel = IDTool.GetModelLevel(allModelState[modelIndex]);
        if (modelLevel == 0)
        {
            titleText.text = ModelData.Instance.GetName(showModelId);
        }
        else
        {
            // Adds the level number after the name only once the model has a level above zero.
            titleText.text = ModelData.Instance.GetName(showModelId) + "  等级" + modelLevel;
        }

        SetStep(hpFront, ModelData.Instance.GetHP(showModelId));
        skillName.text = ModelData.Instance.GetSkillName(showModelId);
        skillText.text = ModelData.Instance.GetSkillDesc(showModelId);
        // Fractions are shown as percentages, e.g. 0.15 becomes "+15%"; G7 keeps up to seven
        // significant digits without padding zeros.
        CoinAddText.text = "+" + (ModelData.Instance.GetCoinAddPercent(showModelId) * 100).ToString("G7") + "%";
        ScoreAddText.text = "+" + (ModelData.Instance.GetScoreAddPercent(showModelId) * 100).ToString("G7") + "%";
        skillIconSprite.SetSprite(ModelData.Instance.GetSkillIcon(showModelId));

        int maxLevel = ModelData.Instance.GetMaxLevel(showModelId);
        // Three button layouts: level 0 shows a centred summon button with its cost, the max level
        // shows only the max-level marker, and any level between shows upgrade plus, for most pay
        // versions, the one-key full-level button.
        if (modelLevel == 0)
        {
            upgradeBtnGO.SetActive(true);            
            upgradeBtnGO.transform.localPosition = new Vector3(0, -345, 0);
            OnekeyFullLevelBtnGO.SetActive(false);
            maxLevelBtnGO.SetActive(false);
            upgradeBtnText.text = "召 唤";
            string costType = ModelData.Instance.GetUpgradeType(showModelId);
            int cost = ModelData.Instance.GetUpgradeCount(showModelId);
            // The cost type string lowercased plus "_icon" must match a sprite name in the
            // collection.
            costTypeSprite.SetSprite(costType.ToLower() + "_icon");
            UpgradeCost.text = cost.ToString();
            // Hidden here, but SetUpgradeCount below may show it again when its count is above
            // zero.
            upgradeTips.gameObject.SetActive(false);
        }
        else if (modelLevel == maxLevel)
        {
            upgradeBtnGO.SetActive(false);
            OnekeyFullLevelBtnGO.SetActive(false);
            maxLevelBtnGO.SetActive(true);
        }
        else
        {
            // In the GuangDian pay version the one-key button stays hidden and the upgrade button
            // is centred.
            if (PlatformSetting.Instance.PayVersionType!= PayVersionItemType.GuangDian)
            {
                upgradeBtnGO.SetActive(true);
                upgradeBtnGO.transform.localPosition = new Vector3(-115, -345, 0);
                OnekeyFullLevelBtnGO.SetActive(true);
                maxLevelBtnGO.SetActive(false);
            }
            else
            {
                upgradeBtnGO.SetActive(true);
                upgradeBtnGO.transform.localPosition = new Vector3(0, -345, 0);
                OnekeyFullLevelBtnGO.SetActive(false);
                maxLevelBtnGO.SetActive(false);
            }
            
            upgradeBtnText.text = "升 级";
            string costType = ModelData.Instance.GetUpgradeType(showModelId);
            int cost = ModelData.Instance.GetUpgradeCount(showModelId);
            costTypeSprite.SetSprite(costType.ToLower() + "_icon");
            UpgradeCost.text = cost.ToString();
        }

        SetUpgradeCount();

        // Persisting here means every browse or upgrade also changes the player's selected model.
        SingletonBase<PlayerData>.Instance.SetSelectedModel(allModelState[modelIndex]);
    }

    /// <summary>
    /// Replaces the stored id of whichever model shares the type of the incoming id, then refreshes
    /// the panel; an id of an unknown type changes nothing but still refreshes.
    /// </summary>
    private void UpgradeEvent(int id)
    {
        for (int i = 0; i < allModelState.Length; i++)
        {
            if (IDTool.GetModelType(allModelState[i]) == IDTool.GetModelType(id))
            {
                allModelState[i] = id;                
            }
        }
        SetInfo();
    }

    public void SetUpgradeCount()
    {
        // The badge shows the count from GetTipCount and is hidden when the count is zero or
        // less.
        int upgradeCount = ToolController.GetTipCount(allModelState[modelIndex]);
        if (upgradeCount > 0)
        {
            upgradeTips.gameObject.SetActive(true);
            upgradeTips.text = upgradeCount.ToString();
        }
        else
        {
            upgradeTips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-initialises only the current model's animator but returns every model to idle.
    /// </summary>
    private void ResetAllPlayerAnim()
    {
        modelAnims[modelIndex].Init(true);
        for (int i = 0; i < modelCount; i++)
        {
            modelAnims[i].Idle();
        }
    }

    /// <summary>
    /// Plays show animation 2 and then calls PlayAnim, which cancels pending calls and schedules
    /// the next show after randomDeltaTime, giving a repeating ten-second loop.
    /// </summary>
    private void PlayModelAnim()
    {
        modelAnims[modelIndex].Show(2, EnterShowAnimationCallBack);
        CancelInvoke("PlayModelAnim");
        CancelInvoke("PlayAnim");
        PlayAnim();
    }

    /// <summary>
    /// Particles follow the show animation only for model types 1 and 4.
    /// </summary>
    private void EnterShowAnimationCallBack(int showIndex)
    {
        int type = IDTool.GetModelType(allModelState[modelIndex]);
        if (type == 1 || type == 4)
        {
            playerShowPS[modelIndex].Show(showIndex);
        }
    }

    private void PlayAnim()
    {
        modelAnims[modelIndex].Idle();
        CancelInvoke("PlayAnim");
        CancelInvoke("PlayModelAnim");
        Invoke("PlayModelAnim", randomDeltaTime);
    }

    /// <summary>
    /// Transition of about 1.1 s when curIndex is set: the old model turns to 270°, runs toward x =
    /// -3 over 0.8 s, and after 0.5 s the new one enters from x = -3 facing 90°, reaches x = 0 in
    /// 0.5 s, then after 0.6 s faces front and idles. A curIndex of -1, as Show passes, skips the
    /// exit half.
    /// </summary>
    private System.Collections.IEnumerator ChangeModelAnim(int curIndex, int nextIndex)
    {
        IsCanSelect = false;
        SetInfo();
        if (curIndex >= 0)
        {
            modelTranArr[curIndex].DOLocalRotate(new Vector3(0, 270, 0), 0.1f);
            modelAnims[curIndex].Run();
            modelTranArr[curIndex].DOLocalMoveX(-3, 0.8f);
            yield return new WaitForSeconds(0.5f);
        }

        modelTranArr[nextIndex].gameObject.SetActive(true);
        modelTranArr[nextIndex].localRotation = Quaternion.Euler(0, 90, 0);
        modelAnims[nextIndex].Run();
        modelTranArr[nextIndex].localPosition = new Vector3(-3, 0);
        modelTranArr[nextIndex].DOLocalMoveX(0, 0.5f);
        yield return new WaitForSeconds(0.6f);
        modelTranArr[nextIndex].localRotation = Quaternion.Euler(Vector3.zero);
        modelAnims[nextIndex].Idle();
        ResetAllPlayerAnim();
        PlayModelAnim();
        IsCanSelect = true;
        // The old model is hidden only after the new one has arrived, so both are visible during
        // the crossover.
        if (curIndex >= 0)
            modelTranArr[curIndex].gameObject.SetActive(false);
    }

    /// <summary>
    /// On low quality the effect object is switched off instead of played; ShowLevelupPS follows
    /// the same rule.
    /// </summary>
    private void ShowChangeModelPS()
    {
        if (!QualitySetting.IsHighQuality)
        {
            ChangeModelPS.gameObject.SetActive(false);
            return;

        }
        ChangeModelPS.gameObject.SetActive(true);
        ChangeModelPS.Play();
    }

    private void HideChangeModelPS()
    {
        ChangeModelPS.Stop();
        ChangeModelPS.gameObject.SetActive(false);
    }

    private void ShowLevelupPS()
    {
        if (!QualitySetting.IsHighQuality)
        {
            LevelupPS.gameObject.SetActive(false);
            return;
        }
        LevelupPS.gameObject.SetActive(true);
        LevelupPS.Play();
    }

    private void HideLevelupPS()
    {
        LevelupPS.Stop();
        LevelupPS.gameObject.SetActive(false);
    }

    private void SetStep(Transform frontParent, int filledCount)
    {
        for (int i = 0; i < frontParent.childCount; i++)
        {
            // This shows the first filledCount children as filled HP steps. With 5 children and HP 3,
            // children 0 to 2 are shown. Zero or less hides all of them, and more than childCount
            // shows all.
            frontParent.GetChild(i).gameObject.SetActive(i < filledCount);
        }
    }

    public override void Show()
    {
        base.Show();        
        // Re-reads the selection from PlayerData, since other screens may have changed it while
        // this box was hidden.
        modelIndex = IDTool.GetModelType(SingletonBase<PlayerData>.Instance.GetSelectedModel()) - 1;
        pagePoint.Init(modelCount, modelIndex, false);

        for (int i = 0; i < modelTranArr.Length; i++)
        {
            modelTranArr[i].gameObject.SetActive(false);
        }
        modelTranArr[modelIndex].gameObject.SetActive(true);
        // Entry animation for the selected model only; the coroutine's own SetInfo runs
        // immediately, and the call below runs again with the same index.
        StartCoroutine(ChangeModelAnim(-1, modelIndex));

        SetInfo();

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.PlaySoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");
    }

    public override void Hide()
    {
        base.Hide();
        // Besides base.Hide, tells UIManager this box is closed, then stores the shown model as
        // the selection and stops its voice line.
        UIManager.Instance.Hide(UIBoxType.CharacterDetailBox);
        SingletonBase<PlayerData>.Instance.SetSelectedModel(allModelState[modelIndex]);

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.StopSoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
    }

    /// <summary>
    /// Jumps straight to the max level: with max 5 and current level 2, the daily mission gets a
    /// count of 3 and the stored id becomes the max-level id for this type. It charges nothing here
    /// and reports to PlayerData before refreshing.
    /// </summary>
    public void UpgradeToFullLevel()
    {
        int maxLevel = ModelData.Instance.GetMaxLevel(allModelState[modelIndex]);
        int upgradeCount = maxLevel - IDTool.GetModelLevel(allModelState[modelIndex]);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradeCharacter, upgradeCount);
        modelType = IDTool.GetModelType(allModelState[modelIndex]);
        allModelState[modelIndex] = IDTool.GetMaxModelId(modelType, maxLevel);
        SingletonBase<PlayerData>.Instance.UpdateModelState(allModelState[modelIndex]);
        SetInfo();
    }

    public void UpgradeOnClick()
    {
        if (!IsCanSelect) return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        string costType = ModelData.Instance.GetUpgradeType(showModelId);
        int cost = ModelData.Instance.GetUpgradeCount(showModelId);
        // When funds are short, the gift box opens with this method as its callback and nothing is
        // spent or changed; a cost type other than Coin or Jewel charges nothing and the upgrade
        // goes on.
        if (costType.CompareTo("Coin")==0)
        {
            if (cost > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin))
            {
                GiftBox.Instance.Show(PayType.CoinGift, UpgradeOnClick);
                return;
            }
            else
            {
                SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin, cost);
            }
        }
        else if (costType.CompareTo("Jewel") == 0)
        {
            if (cost > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel))
            {
                GiftBox.Instance.Show(PayType.JewelGift, UpgradeOnClick);
                return;
            }
            else
            {
                SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, cost);
            }
        }
        ShowLevelupPS();
        // Relies on the next id being the same model one level higher, so adding one both summons
        // a level-0 model and raises any other by one level.
        modelId = allModelState[modelIndex] + 1;
        modelLevel = IDTool.GetModelLevel(modelId);
        allModelState[modelIndex] = modelId;
        SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
        MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.UpgradeCharacter, 1);
        SetInfo();

        // Levels 3 and 5 both play the LevelUp5 sound; other levels play LevelUp.
        if (modelLevel == 3)
            AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp5);
        else if (modelLevel == 5)
            AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp5);
        else
            AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp);

        // Reaching level 1 means the model was just summoned, which is reported as a separate
        // analytics event from an upgrade.
        if (modelLevel==1)
        {
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Player_WakeUp, "角色召唤", ModelData.Instance.GetName(modelId));
        }
        else
        {
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Player_Upgrade, ModelData.Instance.GetName(modelId), modelId.ToString());

        }
    }

    public void OneKeyFullLevelOnclick()
    {
        if (!IsCanSelect) return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The one-key box receives the current model id before it is shown.
        OneKeyFullLevelBox.Instance.InitData(allModelState[modelIndex]);
        UIManager.Instance.Show(UIBoxType.OneKeyFullLevelBox);
    }

    private void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    public void LeftOnClick()
    {
        if (!IsCanSelect) return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.StopSoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        // curIndex is kept so the coroutine can animate the outgoing model; with 4 models, index 0
        // wraps to 3.
        int curIndex = modelIndex;
        modelIndex--;
        if (modelIndex < 0)
        {
            modelIndex = allModelState.Length - 1;
        }

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.PlaySoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        StartCoroutine(ChangeModelAnim(curIndex, modelIndex));
        // The pager moves separately from modelIndex, so both must step in the same direction.
        pagePoint.PrePage();
    }

    public void RightOnClick()
    {
        if (!IsCanSelect) return;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.StopSoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        int curIndex = modelIndex;
        // With 4 models, index 3 wraps back to 0.
        modelIndex++;
        if (modelIndex >= allModelState.Length)
        {
            modelIndex = 0;
        }

        showModelId = IDTool.GetShowModelId(allModelState[modelIndex]);
        AudioManger.Instance.PlaySoundByName(ModelData.Instance.GetAudioName(showModelId) + "Show");

        StartCoroutine(ChangeModelAnim(curIndex, modelIndex));
        pagePoint.NextPage();
    }

    private void SlideOnDown()
    {
        downPos = Input.mousePosition;
    }

    /// <summary>
    /// A horizontal drag of more than 30 pixels pages: from x = 100 to 160 (+60) goes left, from
    /// 100 to 50 (-50) goes right, and a move of exactly 30 does nothing.
    /// </summary>
    private void SlideOnUp()
    {
        upPos = Input.mousePosition;
        if (upPos.x - downPos.x > 30)
        {
            LeftOnClick();
        }
        if (upPos.x - downPos.x < -30)
        {
            RightOnClick();
        }
    }

}
