/*
 * Shows one character model's card: name with level, description, coin bonus, HP pips and a
 * summon, upgrade or max-level button whose cost icon follows the model's upgrade currency. Init
 * must run first, because it stores the model id, the level derived from it, the display id, the
 * cost type and the cost count in fields that UpgradeOnClick reads later. Clicking an unsummoned
 * model spends coins or jewels, or opens a gift box when the player is short. It then raises the
 * id by one and saves it. Clicking a summoned model selects it and opens its detail box. Init also
 * publishes the card as the static Instance, which PetBox uses to refresh the pet tip badge
 * through SetPetCount.
 */
using UnityEngine;
using System;

public class ModelInfo : MonoBehaviour {
    /// <summary>
    /// Set in Init, so it points at the card initialized most recently, and it stays null until
    /// some card runs Init.
    /// </summary>
    public static ModelInfo Instance = null;//单例对象

    //模型名称
    public EasyFontTextMesh LVText;

    //描述
    public EasyFontTextMesh descText;

    //强化提示文本
    public EasyFontTextMesh upgradeTipText;

    //宠物强化提示文本
    public EasyFontTextMesh petTipText;

    //强化按钮
    public EasyFontTextMesh upgradeText;
    public BoxCollider upgradeBtn;

    //升级花费BoxCollider
    public tk2dSprite upgradeTypeSprite;
    public tk2dTextMesh upgradeCountText;
    public GameObject UpgradeBtObj;
    public GameObject ManjiObj;
    public GameObject UpgradeCost;

    public EasyFontTextMesh ScoreAddText;


    //血量
    public Transform hpFront;

    //记录数据
    private int modelId;
    /// <summary>
    /// Display id derived from modelId; every ModelData lookup in Init uses this id rather than
    /// modelId.
    /// </summary>
    private int showModelId;
    private int modelLevel;
    private int maxLevel;
    private int upgradeCount;
    private string upgradeType;
    private string nameText;

    //公开接口
    public void Init(int modelId) {
        Instance = this;
        this.modelId = modelId;
        // The level is read out of the id itself; level 0 means not yet summoned, and that value
        // picks both the title format and the button branch below.
        modelLevel = IDTool.GetModelLevel(modelId);
        showModelId = IDTool.GetShowModelId(modelId);
        nameText = ModelData.Instance.GetName(showModelId);
        if (modelLevel == 0) {

            LVText.text = nameText;
        }
        else {
            LVText.text = nameText + " 等级" + modelLevel;
        }
        upgradeType = ModelData.Instance.GetUpgradeType(showModelId);
        upgradeCount = ModelData.Instance.GetUpgradeCount(showModelId);
        // The percent is stored as a fraction, so 0.15 times 100 gives 15 and the text reads
        // "+15%"; the "G7" format keeps float noise such as 15.0000005 from showing.
        ScoreAddText.text = "+" + (ModelData.Instance.GetCoinAddPercent(showModelId) * 100).ToString("G7")+"%";
        descText.text = ModelData.Instance.GetDesc(showModelId);
        maxLevel = ModelData.Instance.GetMaxLevel(showModelId);
        //设置气泡数据
        SetStep(hpFront, ModelData.Instance.GetHP(showModelId));

        // Summon state: the cost group and the currency icon are shown and the button is enabled.
        if (modelLevel == 0) {
            UpgradeBtObj.SetActive(true);
            ManjiObj.SetActive(false);
            upgradeText.text = "召 唤";
            upgradeTipText.gameObject.SetActive(false);
            upgradeBtn.enabled = true;
            UpgradeCost.SetActive(true);
            upgradeTypeSprite.gameObject.SetActive(true);
            upgradeCountText.text = upgradeCount.ToString();
            if (upgradeType.CompareTo("Coin") == 0)
            {
                upgradeTypeSprite.SetSprite("coin_icon");
            }
            else if (upgradeType.CompareTo("Jewel") == 0)
            {
                upgradeTypeSprite.SetSprite("jewel_icon");
            }
            else if (upgradeType.CompareTo("Money") == 0)
            {
                // A "Money" cost hides the currency icon but still shows the count text set above.
                upgradeTypeSprite.gameObject.SetActive(false);
            }
        }
        else {
            UpgradeCost.SetActive(false);
            // Summoned but below max level: upgrade label, currency icon and count are set, and
            // the button stays enabled.
            if (modelLevel != maxLevel) {
                upgradeType = ModelData.Instance.GetUpgradeType(showModelId);
                upgradeCount = ModelData.Instance.GetUpgradeCount(showModelId);

                upgradeTypeSprite.gameObject.SetActive(true);

                if (upgradeType.CompareTo("Coin") == 0)
                {
                    upgradeTypeSprite.SetSprite("coin_icon");
                }
                else if (upgradeType.CompareTo("Jewel") == 0)
                {
                    upgradeTypeSprite.SetSprite("jewel_icon");
                }
                upgradeCountText.text = upgradeCount.ToString();

                UpgradeBtObj.SetActive(true);
                ManjiObj.SetActive(false);
                upgradeText.text = "升 级";
                upgradeBtn.enabled = true;
            }//满级
            else {
                // At max level the upgrade button is hidden and disabled, and the max-level marker
                // is shown instead.
                UpgradeBtObj.SetActive(false);
                ManjiObj.SetActive(true);
                upgradeText.text = "满 级";
                upgradeTipText.gameObject.SetActive(false);
                upgradeBtn.enabled = false;
            }
        }

        //设置升级提示
        SetUpgradeCount();
    }

    //设置数据
    private  void SetStep(Transform frontParent, int filledCount) {
        // Child i is on only while i is below filledCount; for example, 3 HP with 5 children turns
        // on children 0–2 and turns off 3–4, and 0 turns every child off.
        for (int i = 0; i < frontParent.childCount; i++) {
            frontParent.GetChild(i).gameObject.SetActive(i < filledCount);
        }
    }

    //设置可升级数目
    public void SetUpgradeCount() {
        // The badge is shown only for a count above zero; zero or a negative count hides it.
        int tipCount = ToolController.GetTipCount(modelId);
        if (tipCount > 0) {
            upgradeTipText.gameObject.SetActive(true);
            upgradeTipText.text = tipCount.ToString();
        } else {
            upgradeTipText.gameObject.SetActive(false);
        }
    }

    //设置Pet可升级数目
    public void SetPetCount(int petId) {
        // Same rule as SetUpgradeCount, applied to the pet badge for the given pet id.
        int tipCount = ToolController.GetPetTipCount(petId);
        if (tipCount > 0) {
            petTipText.gameObject.SetActive(true);
            petTipText.text = tipCount.ToString();
        } else {
            petTipText.gameObject.SetActive(false);
        }
    }

    //召唤或升级按钮
    public void UpgradeOnClick() {
        // Relies on the fields Init stored; modelLevel 0 means this click summons.
        if (modelLevel == 0) {//未召唤，点击后召唤
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CallRole);

            if (upgradeType.CompareTo("Coin") == 0) {
                // When coins are short, nothing is deducted; the coin gift box opens with this
                // method as its callback, so the click can run again after a purchase.
                if (upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin)) {
                    GiftBox.Instance.Show(PayType.CoinGift, UpgradeOnClick);
                    return;
                }
                AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
                SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Coin, upgradeCount);
            } else if (upgradeType.CompareTo("Jewel") == 0) {
                if (upgradeCount > SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel)) {
                    GiftBox.Instance.Show(PayType.JewelGift, UpgradeOnClick);
                    return;
                }

                AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
                SingletonBase<PlayerData>.Instance.ReduceItemNum(PlayerData.ItemType.Jewel, upgradeCount);
            }

            // Raising the id by one is how the summon moves the model off level 0; the new id is
            // then saved to PlayerData.
            modelId++;
            SingletonBase<PlayerData>.Instance.UpdateModelState(modelId);
            // The extra-character gift button shows only while the data row count divided by 5
            // exceeds the number of entries in GetModelState and that gift is active; for example,
            // 40 rows give 8, which beats 6 entries. The GuangDian pay version never shows the
            // button.
            if (ModelData.Instance.GetDataRow() / 5
                > SingletonBase<PlayerData>.Instance.GetModelState().Length
                && SingletonBase<PayJsonData>.Instance.GetIsActivedState(PayType.CharactersGift)) {
                if (PlatformSetting.Instance.PayVersionType != PayVersionItemType.GuangDian) {
                    CharacterSelectBox.Instance.aoteJiazhuBtn.gameObject.SetActive(true);
                }
            } else {
                CharacterSelectBox.Instance.aoteJiazhuBtn.gameObject.SetActive(false);
            }
            // The name for the analytics event is looked up with the raised modelId, not with
            // showModelId.
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Player_WakeUp, 
                new string[]{"角色召唤", ModelData.Instance.GetName(modelId)});
        } else {//已召唤，点击后跳转
            AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
            // Already summoned: the selection box is hidden first, then the model is saved as
            // selected so the detail box opens on it.
            CharacterSelectBox.Instance.HideNow();
            SingletonBase<PlayerData>.Instance.SetSelectedModel(modelId);
            UIManager.Instance.Show(UIBoxType.CharacterDetailBox);
        }
    }

    public void PetBoxOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        CharacterSelectBox.Instance.HideNow();
        UIManager.Instance.Show(UIBoxType.PetBox);
    }

}
