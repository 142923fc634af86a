/*
 * Shows an item count as text on NumberText. Init reads the player's current count for one item,
 * and SetNumberText shows any later number.
 */
using UnityEngine;

/// <summary>
/// 游戏界面道具按钮上的道具数量
/// </summary>
public class UIItemData : MonoBehaviour
{
    public tk2dTextMesh NumberText;

    public void Init(PlayerData.ItemType itemType)
    {
        SetNumberText(SingletonBase<PlayerData>.Instance.GetItemNum(itemType));
    }

    public void SetNumberText(int number)
    {
        NumberText.text = number.ToString();
    }
}
