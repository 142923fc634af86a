/*
 * Reacts to the player's trigger hits on road enter and leave colliders, whose parent holds the
 * RoadBase. Sky roads create or recycle sections through CreateSkySectionManage. Other roads
 * update GameData.Instance.CurRoadIndex, add new sections and unregister roads through
 * CreateSectionManage. preCollider drops a repeated hit on the same collider.
 */
using UnityEngine;

/// <summary>
/// 旧方式伪随机用
/// </summary>
public class SectionCheck : MonoBehaviour
{
    private Collider preCollider;

    private RoadBase roadBase;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("EnterRoadCollider"))
        {
            if (col == preCollider)
            {
                return;
            }
            preCollider = col;

            roadBase = col.transform.parent.GetComponent<RoadBase>();
            if (roadBase.roadType == RoadType.SkyRoad)
            {
                if (roadBase.isFirstRoad)
                {
                    CreateSkySectionManage.Instance.CreateNextSection();
                }
                return;
            }

            // Only a collider named exactly EnterRoadCollider sets the current road. On a
            // left-right turn road that collider stops here, so only its other enter colliders can
            // create a section.
            if (col.name.CompareTo("EnterRoadCollider") == 0)
            {
                GameData.Instance.CurRoadIndex = roadBase.roadId;
            }
            if (roadBase.roadType == RoadType.LeftRightTurnRoad)
            {
                if (col.name.CompareTo("EnterRoadCollider") == 0)
                {
                    return;
                }
            }
            // The next section is created on reaching a section's first road, except while the
            // current road ID is 1.
            if (roadBase.isFirstRoad && GameData.Instance.CurRoadIndex != 1)
            {
                CreateSectionManage.Instance.CreateNextSection();
            }
        }
        else if (col.CompareTag("LeaveRoadCollider"))
        {
            if (col == preCollider)
            {
                return;
            }
            preCollider = col;

            roadBase = col.transform.parent.GetComponent<RoadBase>();
            if (roadBase.roadType == RoadType.SkyRoad)
            {
                if (roadBase.isLastRoad)
                {
                    CreateSkySectionManage.Instance.RecyclePreSection();
                }
                return;
            }
            // Non-sky roads leave the lookup table on exit, and the last road of a section also
            // recycles the oldest section.
            CreateSectionManage.Instance.RemoveRoad(roadBase);
            if (roadBase.isLastRoad)
            {
                CreateSectionManage.Instance.RecyclePreSection();
            }

        }
    }
}
