/*
 * Moves the space-stage player sideways in local x, between -maxX and maxX, while IsCanControl is
 * set and SpaceGameData is not paused. Trigger hits, gated only by IsCanControl, collect items
 * through the parent's ItemBase and ask CreateSpaceSectionManager for the next section when a
 * first road is entered. Leaving a last road either recycles the section behind or ends the stage
 * through SpaceGameController. Awake points the static Instance at this controller.
 */
using UnityEngine;

/// <summary>
/// 太空关玩家左右移动，吃道具，并按路段创建、回收和结束太空关
/// </summary>
public class SpacePlayerMoveController : MonoBehaviour
{
    public static SpacePlayerMoveController Instance;

    [HideInInspector]
    public bool IsCanControl = false;

    public float moveSpeed = 10f;

    public float maxX = 3f;

    private Vector3 preMousePos;

    private int leaveSectionCount = 0;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Held A/D or arrows move sideways; a mouse drag moves by 1 unit per 50 pixels.
    /// </summary>
    void Update()
    {
        if (!IsCanControl || SpaceGameData.Instance.IsPause)
        {
            return;
        }
        float moveX = 0;
        // A or Left wins when both directions are held. At moveSpeed 10 and 60 frames a second,
        // that is about 0.17 units a frame.
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            moveX = -moveSpeed * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            moveX = moveSpeed * Time.deltaTime;
        }
        if (Input.GetMouseButtonDown(0))
        {
            preMousePos = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            // A drag overrides the key step for that frame and is not scaled by deltaTime:
            // dragging 100 pixels to the right moves 2 units.
            moveX = (Input.mousePosition.x - preMousePos.x) / 50;
            preMousePos = Input.mousePosition;
        }
        Vector3 pos = transform.localPosition;
        // From x = 2.8, a step of 0.5 stops at 3.
        pos.x = Mathf.Clamp(pos.x + moveX, -maxX, maxX);
        transform.localPosition = pos;
    }

    void OnTriggerEnter(Collider col)
    {
        if (!IsCanControl)
        {
            return;
        }
        if (col.CompareTag("Item"))
        {
            col.transform.parent.GetComponent<ItemBase>().GetItem();
        }
        else if (col.CompareTag("EnterRoadCollider"))
        {
            if (col.transform.parent.GetComponent<RoadBase>().isFirstRoad)
            {
                CreateSpaceSectionManager.Instance.CreateNextSection();
            }
        }
        else if (col.CompareTag("LeaveRoadCollider"))
        {
            if (!col.transform.parent.GetComponent<RoadBase>().isLastRoad)
            {
                return;
            }
            // Leaving the last road of the last section ends the stage; any earlier one recycles
            // the section behind.
            leaveSectionCount++;
            if (leaveSectionCount >= CreateSpaceSectionManager.Instance.sectionIDList.Count)
            {
                leaveSectionCount = 0;
                SpaceGameController.Instance.LeaveGame();
            }
            else
            {
                CreateSpaceSectionManager.Instance.RecyclePreSection();
            }
        }
    }
}
