/*
 * Static helpers: counting how many upgrade steps a model or pet can afford with the player's
 * current items, and turning a radius and angle into a position in the XY plane. The two counters
 * share one shape, reading costs from ModelData and PetData respectively.
 */
using UnityEngine;

public class ToolController  {
    //------QuickBuy-------
    public static int GetTipCount(int modelId) {
        int lvl = IDTool.GetModelLevel(modelId);
        int type = IDTool.GetModelType(modelId);
        // At level 0 only one cost is checked, that of id modelId+1, against the player's count of
        // its item type, giving 0 or 1.
        if (lvl == 0) {
            int count = ModelData.Instance.GetUpgradeCount(modelId + 1);
            string itemName = ModelData.Instance.GetUpgradeType(modelId + 1);
            // Enum.Parse throws if the configured name is not a member of ItemType.
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), itemName);
            int itemnum = PlayerData.Instance.GetItemNum(itemType);
            if (count > itemnum) { return 0; } else { return 1; }
        }
        // Local copies are spent down during the count; the player's real totals are not changed.
        int CoinNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        int JewelNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel);
        int maxModelId = IDTool.GetMaxModelId(type, ModelData.Instance.GetMaxLevel(modelId));
        int tipCount = 0;
        // Walks ids from the current one up to but not including maxModelId, stopping at the first
        // unaffordable step; e.g. 100 coins with coin costs 30, 50, 40 leaves 70, then 20, then
        // fails, returning 2. Steps priced in other item types are counted without any deduction.
        for (int i = modelId; i < maxModelId; i++) {
            int count = ModelData.Instance.GetUpgradeCount(i);
            string itemName = ModelData.Instance.GetUpgradeType(i);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), itemName);
            if (itemType == PlayerData.ItemType.Coin) {
                if (CoinNum < count)
                    break;
                CoinNum -= count;
            } else if (itemType == PlayerData.ItemType.Jewel) {
                if (JewelNum < count)
                    break;
                JewelNum -= count;
            }
            tipCount += 1;
        }
        return tipCount;
    }

    public static int GetPetTipCount(int petId) {
        int lvl = IDTool.GetModelLevel(petId);
        int type = IDTool.GetModelType(petId);
        // At level 0 a pet checks the cost stored on petId itself.
        if (lvl == 0) {
            int count = PetData.Instance.GetCostCount(petId);
            string itemName = PetData.Instance.GetCostType(petId);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), itemName);
            int itemnum = PlayerData.Instance.GetItemNum(itemType);
            if (count > itemnum) { return 0; } else { return 1; }
        }
        int CoinNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Coin);
        int JewelNum = PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel);
        int maxModelId = IDTool.GetMaxModelId(type, PetData.Instance.GetMaxLevel(petId));
        int tipCount = 0;
        // Same spend-down walk as the model counter, using pet cost data.
        for (int i = petId; i < maxModelId; i++) {
            int count = PetData.Instance.GetCostCount(i);
            string itemName = PetData.Instance.GetCostType(i);
            PlayerData.ItemType itemType = (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), itemName);
            if (itemType == PlayerData.ItemType.Coin) {
                if (CoinNum < count)
                    break;
                CoinNum -= count;
            } else if (itemType == PlayerData.ItemType.Jewel) {
                if (JewelNum < count)
                    break;
                JewelNum -= count;
            }
            tipCount += 1;
        }
        return tipCount;
    }

    /// <summary>
    /// Angle is in degrees; e.g. radius 2 and angle 90 gives about o + (0, 2, 0).
    /// </summary>
    public static Vector3 GetDropPosition(Vector3 o, float radius, float angle) {
        float x = radius * Mathf.Cos(Mathf.PI / 180 * angle);
        float y = radius * Mathf.Sin(Mathf.PI / 180 * angle);
        return o + new Vector3(x, y, 0);
    }
}
