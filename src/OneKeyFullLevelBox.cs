/*
 * Pay popup that sells the one-key full-level gift for a character. Init sets the gift title, and
 * InitData stores the model id and fills in the name and icon. Show hands texts and buttons to
 * PayUIConfigurator, which calls back into SetCancelBtn to arrange them. Buying goes through the
 * pay manager; only a "Success" result hides the box and asks CharacterDetailBox to raise the
 * character to full level. Hide closes the box through the UI manager of whichever scene is
 * loaded.
 */
using UnityEngine;

public class OneKeyFullLevelBox : UIBoxBase {
	public static OneKeyFullLevelBox Instance;

    //右下角按钮
    public GameObject goCancelBtn;
    //右上角按钮
    public GameObject goCloseBtn;
    //购买按钮
    public GameObject goGetBtn;

    //四种对应的文本
    //不花钱
	public EasyFontTextMesh HintText1;//购买类型
	public EasyFontTextMesh HintText2;
	public EasyFontTextMesh DescText1;//描述
	public EasyFontTextMesh DescText2;
    //购买完成按钮控制
	public BoxCollider BtnBoxCollider;
    //礼包标题
	public EasyFontTextMesh TitleText;
    //图标控制
    public tk2dSprite IconSprite;
    //名称
    public EasyFontTextMesh NameText;
    //价格
	public EasyFontTextMesh HintText;
    //支付文本
	public EasyFontTextMesh PayBtText;
    //关闭按钮
    public tk2dSprite CloseBtSprite;
    //模型类型
    private int modelId;

    public override void Init() {
        Instance = this;
        TitleText.text = SingletonBase<PayJsonData>.Instance.GetGiftTitle(PayType.OneKey2FullLV);
    }

    public void InitData(int modelId) {
        this.modelId = modelId;
        NameText.text = ModelData.Instance.GetName(modelId);
        IconSprite.SetSprite(ModelData.Instance.GetPlayerIcon(modelId));
    }

    public override void Show() {
        base.Show();

        // SetCancelBtn is passed in so the configurator can decide whether a cancel button exists,
        // and the layout follows that choice.
        PayUIConfigurator.PayUIConfig(PayType.OneKey2FullLV, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Show);
    }

    //根据取消按钮是否激活对页面进行设置
    private void SetCancelBtn(bool state) {
        //修改文本，和按钮的位置
        if (state) {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);
            // With a cancel button, the get and cancel buttons sit side by side at the same
            // height; without one, the get button is centered and the corner close button takes
            // the cancel role.
            goGetBtn.transform.localPosition = new Vector3(70, -120, 0);
            goCancelBtn.transform.localPosition = new Vector3(-70, -120, 0);

        } else {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);
            goGetBtn.transform.localPosition = new Vector3(0, -120, 0);
        }
    }

    public override void Hide()
    {
        base.Hide();
        // The box can be open in the UI scene or in game, so the hide request must go to that
        // scene's manager.
        if (GlobalConst.SceneName == SceneStyle.UIScene) {
            UIManager.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
        } else {
            GameUIManager.Instance.Hide(UIBoxType.OneKeyFullLevelBox);
        }
    }

    public override void Back() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void BuyBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The purchase result arrives later in UpgradeToFullLevelCallBack; the click event is
        // logged at once, whatever the outcome.
        PayBuild.PayBuildPayManage.Instance.Pay((int)PayType.OneKey2FullLV, UpgradeToFullLevelCallBack);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Click);
    }

    private void CloseBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    private void CancelBtnOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void UpgradeToFullLevelCallBack(string result) {
        // Any result other than "Success" leaves the box open and changes nothing.
        if (result.CompareTo("Success") != 0) {
            return;
        }
        // The box is hidden before the upgrade, and the pay event is logged only after it.
        Hide();
        CharacterDetailBox.Instance.UpgradeToFullLevel();
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_OneKeyFullLevel, GiftEventType.Pay);
    }
}
