/*
 * Pet screen: spawns one 3D model per pet from the "ModelPool" pool, shows one at a time, and lets
 * the player page through them, summon or upgrade with coins or jewels, or open the one-key
 * full-level and pet gift boxes. allPetState holds each pet's current id, indexed by iCurPetId,
 * and SetInfo is the refresh path that updates texts, buttons, the visible model and its
 * animation. Init subscribes to PlayerData's UpdatePetChangeEvent and OnDestroy removes the
 * handler; that handler replaces the matching entry and refreshes. Idle and show animations
 * alternate through Invoke on a random 5–10 second timer.
 */
using UnityEngine;
using PathologicalGames;

public class PetBox : UIBoxBase {
	public static PetBox Instance;

	public Transform modelListContainer;//模型的父物体
	public PagePoint pagePoint;//页码

	public EasyFontTextMesh titleText;//title
	public EasyFontTextMesh petDesc;//宠物描述
	public EasyFontTextMesh skill1Text;//技能1描述
	
	public EasyFontTextMesh upgradeBtnText;//升级按钮文本
	public EasyFontTextMesh upgradeCost;//价格
	public EasyFontTextMesh stateText;//状态文本
	public EasyFontTextMesh petUpgradeTips;//提示文本

	public tk2dSprite costTypeSprite;//价格类型的icon
	public GameObject upgradeBtnGO;//单个升级按钮
	public GameObject OnekeyFullPetBtnGO;//升满所有宠物按钮
	public GameObject maxLevelBtnGO;//满级按钮

	public GameObject petGiftBtnGO;//购买宠物的礼包
	
	public ParticleSystem LevelupPS;//材料不足时，升级爆炸特效

	//记录数据
	private int lockSelectIndex;//选择的锁定的宠物，即高亮的宠物
	/// <summary>
	/// An index into allPetState and both model arrays, not a pet id.
	/// </summary>
	public int iCurPetId;//当前宠物基类id
	/// <summary>
	/// Each entry is a pet id whose level IDTool reads out; upgrades and change events overwrite
	/// entries in place.
	/// </summary>
	private int[] allPetState;
	private int petCount;//宠物总数
	private int showPetId;

	//模型数组信息
	private Transform[] petModelTranArr;
	private PetAnimatorManager[] petModelAnimArr;

	//点击时刷新动画
	private float randomDeltaTime = 10f;

	public override void Init () {
		base.Init ();
		Instance = this;
		// Must be paired with the removal in OnDestroy, or PlayerData would keep calling a
		// destroyed box.
		SingletonBase<PlayerData>.Instance.UpdatePetChangeEvent += UpgradeEvent;
		InitData();
	}
	void OnDestroy(){
		SingletonBase<PlayerData>.Instance.UpdatePetChangeEvent -= UpgradeEvent;
	}
	//设置宠物即时对象，初始化宠物框
	private void InitData(){
		//灰色按钮的数目，判断是否全部解锁，如果全解锁，礼包隐藏
		int unlockedPetCount = 0;

		// The selected pet's type minus one is used as its index; for example, type 2 gives index
		// 1.
		lockSelectIndex = IDTool.GetModelType(SingletonBase<PlayerData>.Instance.GetSelectedPet()) - 1;
		iCurPetId = lockSelectIndex;

		allPetState = PetData.Instance.GetAllPetIds();
		petCount = allPetState.Length;

		petModelTranArr = new Transform[petCount];
		petModelAnimArr = new PetAnimatorManager[petCount];

		SpawnPool modelPool = PoolManager.Pools["ModelPool"];
		for(int i = 0; i < petCount; i ++){
			Transform petModel = modelPool.Spawn(PetData.Instance.GetPrefabName(allPetState[i]));
			petModel.parent = modelListContainer;
            petModel.localScale = Vector3.one;
            petModel.localPosition = Vector3.zero;
            petModel.localEulerAngles = new Vector3(0, 0, 0);
            // Per-type adjustments to the transform; any type not listed keeps the defaults set
            // just above.
            switch (IDTool.GetModelType(allPetState[i])) { 
                case 1://罗素
                    petModel.localPosition = new Vector3(0, 0.25f, 0);
                    petModel.localEulerAngles =new Vector3(0,20,0);
                    break;
                case 2://风定行
                    petModel.localScale = Vector3.one * 0.50f;
                    petModel.localEulerAngles =new Vector3(0,-20,0);
                    break;
                case 5://空气币
                    petModel.localScale = Vector3.one * 0.7f;
                    petModel.localPosition = new Vector3(0, 0.25f, 0);
                    petModel.localEulerAngles =new Vector3(0,-25,0);
                    break;
            }
			// The root gets the layer here, and the recursive call gives it to every descendant.
			petModel.gameObject.layer = 21;
			SetGameObjectLayer(petModel, 21);
			// Each model is spawned hidden; SetInfo activates only the current one.
			petModel.gameObject.SetActive(false);

			petModelAnimArr[i] = petModel.GetComponent<PetAnimatorManager>();
			petModelAnimArr[i].Init();
			petModelAnimArr[i].Idle();
			petModelTranArr[i] = petModel;

			//记录灰色按钮的数目
			if(IDTool.GetModelLevel(allPetState[i]) > 0){
				unlockedPetCount ++;
			}

		}

		SetInfo(iCurPetId);
		pagePoint.Init(petCount, iCurPetId, true);

		// The pet gift button is hidden once five pets are above level 0.
		if(unlockedPetCount == 5){
			petGiftBtnGO.SetActive(false);
		}
	}
	//模型触摸反馈，重置所有宠物框的动画氛围等待动画和围观动画
	private void ResetAllPetAnim(){
		// Only the current pet is re-initialized, and then every pet is set to idle.
		petModelAnimArr[iCurPetId].Init();
		for(int i = 0; i < petCount; i ++){
			petModelAnimArr[i].Idle();
		}
	}
	//播放模型的闪光动画
	private void PlayModelAnim()
	{
		// PlayModelAnim and PlayAnim each cancel both pending Invokes, so only one timer runs at a
		// time. The loop is show, then idle, then a 5–10 second wait, then show again.
		petModelAnimArr[iCurPetId].Show();
		CancelInvoke("PlayModelAnim");
		CancelInvoke("PlayAnim");
		PlayAnim();
	}
	//播放模型的待机动画
	private void PlayAnim()
	{
		randomDeltaTime = Random.Range(5f, 10f);
		petModelAnimArr[iCurPetId].Idle();
		CancelInvoke("PlayAnim");
		CancelInvoke("PlayModelAnim");
		Invoke("PlayModelAnim", randomDeltaTime);
	}

	//设置层级
	private void SetGameObjectLayer(Transform trans,int layer)
	{
		// Enumerating a Transform visits its direct children, and the recursion covers deeper
		// levels.
		foreach(Transform child in trans){
			child.gameObject.layer = layer;
			SetGameObjectLayer(child,layer);
		}
	}

	//展示宠物信息
	public void SetInfo(int index){
		// index must lie within allPetState; the callers pass iCurPetId.
		int petId = allPetState[index];

		int level = IDTool.GetModelLevel(petId);
			if(level == 0){
				titleText.text = PetData.Instance.GetName(petId);
			}else{
				titleText.text = PetData.Instance.GetName(petId) + "  等级" + level;
			}

		petDesc.text = PetData.Instance.GetDes(petId);

		float skill1Percent = PetData.Instance.GetSkill1Percent(petId) * 100;
		// Every "S" in the skill text is replaced by the percent; for example, 0.2 becomes "20".
		skill1Text.text = PetData.Instance.GetSkill1Desc(petId).Replace("S", skill1Percent.ToString("G7"));

		SetButtonData();

		// Also refreshes ModelInfo's pet badge, so this depends on ModelInfo.Instance having been
		// set by an earlier Init.
		ModelInfo.Instance.SetPetCount(petId);

		for (int i = 0; i < petModelTranArr.Length; i++)
				{
			petModelTranArr[i].gameObject.SetActive(false);
				}
			
		petModelTranArr[index].gameObject.SetActive(true);

		ResetAllPetAnim();
		PlayModelAnim();
	}

	private void SetButtonData()
	{
		// Reads iCurPetId rather than SetInfo's index, which is why callers always pass iCurPetId.
		int petId = allPetState[iCurPetId];
		int level = IDTool.GetModelLevel(petId);

		int maxLevel = PetData.Instance.GetMaxLevel(petId);
		//按钮显示
		if(level == 0){
			upgradeBtnGO.SetActive(true);
			upgradeBtnGO.transform.localPosition = new Vector3(0, -350, 0);
			OnekeyFullPetBtnGO.SetActive(false);
			maxLevelBtnGO.SetActive(false);
		}else if(level == maxLevel){
			upgradeBtnGO.SetActive(false);
			OnekeyFullPetBtnGO.SetActive(false);
			maxLevelBtnGO.SetActive(true);
		}else{
			
			if(PlatformSetting.Instance.PayVersionType != PayVersionItemType.GuangDian){
				upgradeBtnGO.SetActive(true);
				upgradeBtnGO.transform.localPosition = new Vector3(-115, -350, 0);
				OnekeyFullPetBtnGO.SetActive(true);
				maxLevelBtnGO.SetActive(false);
			}else{
				upgradeBtnGO.SetActive(true);
				upgradeBtnGO.transform.localPosition = new Vector3(0, -350, 0);
				OnekeyFullPetBtnGO.SetActive(false);
				maxLevelBtnGO.SetActive(false);
			}
		}

		//文本显示
		string costType = PetData.Instance.GetCostType(petId);
		int costCount = PetData.Instance.GetCostCount(petId);
		// The cost type is lowercased to form the sprite name; for example, "Coin" becomes
		// "coin_icon".
		costTypeSprite.SetSprite(costType.ToLower()+"_icon");
		upgradeCost.text = costCount.ToString();

		if(level == 0){
			upgradeBtnText.text = "召 唤";
			petUpgradeTips.gameObject.SetActive(false);
		}else{
			upgradeBtnText.text = "强 化";
			// lockSelectIndex follows the current pet only once it is summoned, so browsing an
			// unsummoned pet keeps the earlier pet saved as selected just below.
			lockSelectIndex = iCurPetId;
		}

		SetPetUpgradeCount();

		SingletonBase<PlayerData>.Instance.SetSelectedPet(allPetState[lockSelectIndex]);

	}

	//设置Pet可升级数目
	public void SetPetUpgradeCount(){
		int tipCount = ToolController.GetPetTipCount(allPetState[iCurPetId]);
		if (tipCount > 0)
		{
			petUpgradeTips.gameObject.SetActive(true);
			petUpgradeTips.text = tipCount.ToString(); 
		}else{
			petUpgradeTips.gameObject.SetActive (false);
		}
	}

	//升级回调
	private void UpgradeEvent(int id){

		// Entries are matched by type, so the pet whose id changed is updated wherever it sits in
		// the array.
		for(int i = 0; i < allPetState.Length; i ++){
			if(IDTool.GetModelType(allPetState[i]) == IDTool.GetModelType(id)){
				allPetState[i] = id;
			}
		}

		SetInfo(iCurPetId);
	}


	private void ShowLevelupPS()
	{
		// The level-up effect plays only on high quality and is switched off otherwise.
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

	public override void Show()
	{
		base.Show();

		// The upgrade guide appears only when the current challenge level is 3, the first pet is
		// at level 1 or lower, and the guide state flag is true.
		if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == 3 
				&& IDTool.GetModelLevel(allPetState[0])<=1 
		    	&& SingletonBase<PlayerData>.Instance.GetUIGuideState(UIGuideType.PetDetailUpgradeGuide))
		{
			GameGuideBox.Instance.Show(UIGuideType.PetDetailUpgradeGuide, GameGuideType.Null);
		}

		ResetAllPetAnim();
		PlayModelAnim();

		// The sound name is the show id's sound name plus "Show"; Hide stops the same name.
		showPetId = IDTool.GetShowModelId(allPetState[iCurPetId]);
		AudioManger.Instance.PlaySoundByName(PetData.Instance.GetShowSoundName(showPetId) + "Show");
	}
	
	public override void Hide()
	{
		base.Hide();
		UIManager.Instance.Hide(UIBoxType.PetBox);

		showPetId = IDTool.GetShowModelId(allPetState[iCurPetId]);
		AudioManger.Instance.StopSoundByName(PetData.Instance.GetShowSoundName(showPetId) + "Show");
	}

	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
		UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
	}
	
	//升级
	public void UpgradeOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		
		int petId = allPetState[iCurPetId];
		string costType = PetData.Instance.GetCostType(petId);
		int costCount = PetData.Instance.GetCostCount(petId);
		
		// Same shortage flow as ModelInfo: the gift box opens with this method as a retry
		// callback. A cost type other than Coin or Jewel deducts nothing.
		if (costType.CompareTo("Coin") == 0)
		{
			if (costCount  > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin))
			{
                GiftBox.Instance.Show(PayType.CoinGift, UpgradeOnClick);
				return;
			}
			
			SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin, costCount);
		}
		else if (costType.CompareTo("Jewel") == 0)
		{
			if (costCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel))
			{
                GiftBox.Instance.Show(PayType.JewelGift, UpgradeOnClick);
				return;
			}
			
			SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, costCount);
		}
		
		ShowLevelupPS();
		
		// The next id is the next level; the array and PlayerData are updated before SetInfo so
		// that the refresh shows the new level.
		petId++;
		
		allPetState[iCurPetId] = petId;
		SingletonBase<PlayerData>.Instance.UpdatePetState(petId);
		
		DailyMissionCheckManager.Instance.Check(DailyMissionType.UpgradePet, 1);
		DailyMissionControllor.Instance.SetData();
		
		SetInfo(iCurPetId);
		
		// Levels 3 and 5 both play the LevelUp5 sound, and every other level plays LevelUp.
		if (IDTool.GetModelLevel(petId) == 3)
			AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp5);
		else if (IDTool.GetModelLevel(petId) == 5)
			AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp5);
		else
			AudioManger.Instance.PlaySound(AudioManger.SoundName.LevelUp);

        // Level 1 means the pet was just summoned, so the event logs the summon with its name;
        // otherwise it logs the name and the id.
        if (IDTool.GetModelLevel(petId) == 1) {
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Pet_WakeUp,
                    new string[] { "宠物召唤", PetData.Instance.GetName(petId)});
        } else {
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Pet_WakeUp,
                    new string[] { PetData.Instance.GetName(petId), petId.ToString() });
        }
		
	}

	public void OneKeyFullPetOnclick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// The popup gets the current id before it is shown, because its Show reads the name and
		// icon from that id.
		OneKeyToFullPetControllor.Instance.InitData(allPetState[iCurPetId]);
		UIManager.Instance.Show(UIBoxType.OneKeyFullPetLevelBox);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullPet, GiftEventType.Activate);
	}
	private void ShowPetGiftBox()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		UIManager.Instance.Show(UIBoxType.PetGiftBox);
		CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Pet,                         GiftEventType.Activate);
	}
	private void CloseBtOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
		Hide();
	}
	
	//左右切换
	public void LeftOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

		showPetId = IDTool.GetShowModelId(allPetState[iCurPetId]);
		// The old pet's sound stops before the index moves, and the new pet's sound starts after
		// it.
		AudioManger.Instance.StopSoundByName(PetData.Instance.GetShowSoundName(showPetId) + "Show");


		iCurPetId --;
		// Wraps around, so moving left from index 0 goes to the last pet.
		if(iCurPetId < 0)
		{
			iCurPetId = allPetState.Length - 1;
		}

		showPetId = IDTool.GetShowModelId(allPetState[iCurPetId]);
		AudioManger.Instance.PlaySoundByName(PetData.Instance.GetShowSoundName(showPetId) + "Show");

		SetInfo(iCurPetId);
		pagePoint.PrePage();
	}
	public void RightOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

		showPetId = IDTool.GetShowModelId(allPetState[iCurPetId]);
		AudioManger.Instance.StopSoundByName(PetData.Instance.GetShowSoundName(showPetId) + "Show");


		iCurPetId ++;
		// Wraps around, so moving right from the last pet returns to index 0.
		if(iCurPetId >= allPetState.Length){
			iCurPetId = 0;
		}
		showPetId = IDTool.GetShowModelId(allPetState[iCurPetId]);
		AudioManger.Instance.PlaySoundByName(PetData.Instance.GetShowSoundName(showPetId) + "Show");
		SetInfo(iCurPetId);
		pagePoint.NextPage();
	}
	//滑动
	Vector3 downPos;
	Vector3 upPos;
	private void SlideOnDown()
	{
		downPos = Input.mousePosition;
	}
	private void SlideOnUp()
	{
		upPos = Input.mousePosition;
		// A drag of more than 30 pixels to the right shows the previous pet, and more than 30
		// pixels to the left shows the next one. Shorter drags do nothing.
		if(upPos.x - downPos.x > 30f){
			LeftOnClick();
		}
		if(upPos.x - downPos.x < -30f){
			RightOnClick();
		}
	}

}
