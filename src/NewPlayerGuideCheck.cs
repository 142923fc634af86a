/*
 * When a collider tagged "Item" enters this trigger, reads the ItemBase on that collider's parent
 * and shows a new-player guide prompt chosen by the item's type, counting each prompt shown. After
 * more than four prompts since the component was last enabled, it marks the new-player guide as
 * finished.
 */
using UnityEngine;

public class NewPlayerGuideCheck : MonoBehaviour
{
    private int StepCount = 0;

    private ItemBase item;

    private void OnEnable()
    {
        // The count restarts each time the object is enabled again.
        StepCount = 0;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            // Kept in a field so CheckItemType can read the item's local position.
            item = col.transform.parent.GetComponent<ItemBase>();
            CheckItemType(item.itemType);
        }
    }

    private void CheckItemType(ItemType type)
    {
        switch (type)
        {
            case ItemType.JumpObstacle:
                GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Jump);
                StepCount++;
                break;

            case ItemType.RollObstacle:
                GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Roll);
                StepCount++;
                break;

            case ItemType.WoodCask:
                GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Roll);
                StepCount++;
                break;

            case ItemType.CommonObstacle:
                // Local x of zero or more prompts Left: x = 1.5 gives Left, x = -1.5 gives Right.
                if (item.transform.localPosition.x >= 0)
                {
                    GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Left);
                }
                else
                {
                    GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Right);
                }
                StepCount++;
                break;

            case ItemType.HaMaJing:
                if (item.transform.localPosition.x >= 0)
                {
                    GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Left);
                }
                else
                {
                    GameGuideBox.Instance.Show(UIGuideType.NewPlayerGuide, GameGuideType.Right);
                }
                StepCount++;
                break;
            // Other item types show no prompt and leave the count unchanged.
            default:
                break;
        }

        // The fifth prompt is the first to set the flag, and each later prompt sets it again.
        if(StepCount > 4)
        {
            GameGuideBox.Instance.NewPlayerGuideGO.GetComponent<NewPlayerGuide>().isFinishNewPlayerGuide = true;
        }
    }
}
