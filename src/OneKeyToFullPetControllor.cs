/*
 * Pay popup that raises one pet straight to its max level. PetBox calls InitData with the current
 * pet id before showing the box, and InitData caches the pet's type and max level for PayCallBack
 * to use after a successful payment. Show fills in the name and icon and hands the layout to
 * PayUIConfigurator. The popup show, the confirm click and the successful payment each send an
 * analytics event that carries the selected level.
 */
using UnityEngine;
using System;

public class OneKeyToFullPetControllor : UIBoxBase {
	public static OneKeyToFullPetControllor Instance;


	public GameObject goCloseButton;
	
	public GameObject goBuyButton;

	public GameObject goCancelBtn;
	
	public EasyFontTextMesh textTitle;
	
	public EasyFontTextMesh textHint1;

	public EasyFontTextMesh textHint2;
	
	public EasyFontTextMesh textDesc1;

	public EasyFontTextMesh textDesc2;

	public EasyFontTextMesh textPayBt;
	
	public tk2dSprite imageCloseBt;
    //图片
    public tk2dSprite IconImage;
    public EasyFontTextMesh NameText;
    private int modelId;
    private int modelType;
    private int maxLevel;
	
	public override void Init()
	{
		Instance = this;
	}
    public void InitData(int modelId)
    {
        this.modelId = modelId;
        // Type and max level are read once here; Show later reads the name and icon from the same
        // modelId, so InitData must run first.
        modelType = IDTool.GetModelType(modelId);
        maxLevel = PetData.Instance.GetMaxLevel(modelId);
    }

	public override void Show()
	{
		base.Show();

		NameText.text = PetData.Instance.GetName(modelId);
		IconImage.SetSprite(PetData.Instance.GetIconName(modelId));
        // A null callback means this box gets no cancel-button layout adjustment.
        PayUIConfigurator.PayUIConfig(PayType.OneKey2FullPet, textTitle, textHint1, textHint2, textDesc1, textDesc2, goBuyButton, goCancelBtn, imageCloseBt,null);
        CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Gift_OneKeyFullPet,
                    new string[] { "State", "弹出次数", "Level", SingletonBase<PlayerData>.Instance.GetSelectedLevel().ToString() });
	}
	
	public override void Hide()
	{
		base.Hide();
		UIManager.Instance.Hide(UIBoxType.OneKeyFullPetLevelBox);
	}

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

	private void PayCallBack(string result)
	{
		if (result.CompareTo("Success") != 0)
			return;

		Hide();

		//成就统计
		int count = maxLevel - IDTool.GetModelLevel(modelId);
		DailyMissionCheckManager.Instance.Check(DailyMissionType.UpgradePet, count);

		SingletonBase<PlayerData>.Instance.SetOneKeyToFullPetGetedState(true);
		// Saves the id that IDTool builds from the pet type and its max level as the pet's new
		// state.
		SingletonBase<PlayerData>.Instance.UpdatePetState(IDTool.GetMaxModelId(modelType, maxLevel));

        CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Gift_OneKeyFullPet,
                    new string[] { "State", "付费次数", "Level", SingletonBase<PlayerData>.Instance.GetSelectedLevel().ToString() });

	}

	public void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
		Hide();
	}
	
	public void CancelOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}
	
	public void GetOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		// The result comes back through PayCallBack; the confirm event is logged before the
		// outcome is known.
		PayBuild.PayBuildPayManage.Instance.Pay((int)PayType.OneKey2FullPet, PayCallBack);
		CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Gift_OneKeyFullPet,
					new string[] { "State", "确认次数", "Level", SingletonBase<PlayerData>.Instance.GetSelectedLevel().ToString() });
	}

}
