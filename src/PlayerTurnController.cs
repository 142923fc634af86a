/*
 * Keeps three lane coordinates on the axis across the player's direction of travel and converts
 * between world positions and lanes. SetLaneData places the left and right lanes deltaLane either
 * side of the center, swapping sides by direction. GetTargetPos writes a lane's coordinate into x
 * when moving forward, back, up or down, and into z otherwise, keeping the other two components.
 * GetLaneType reads the same axis back through GetCenterLane to classify a position.
 */
using UnityEngine;

public class PlayerTurnController : MonoBehaviour
{
    public static PlayerTurnController Instance;

    public float centerLane;

    public float leftLane;

    public float rightLane;

    public float deltaLane = 1.8f;

    public float turnSpeed = 20;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {

    }

    public void SetLaneData(float cLane, Vector3 playerDir)
    {
        centerLane = cLane;
        // For forward, left or up, the left lane lies below the center; otherwise it lies above.
        // With cLane 0 and deltaLane 1.8, forward gives left -1.8 and right 1.8, and back gives
        // left 1.8 and right -1.8.
        if (playerDir == Vector3.forward || playerDir == Vector3.left || playerDir == Vector3.up)
        {
            leftLane = centerLane - deltaLane;
            rightLane = centerLane + deltaLane;
        }
        else
        {
            leftLane = centerLane + deltaLane;
            rightLane = centerLane - deltaLane;
        }
    }

    public Vector3 GetPlayerCenterPos()
    {
        // Uses this object's position with the player's current direction.
        return Instance.GetTargetPos(transform.position, PlayerController.Instance.GetPlayerDir(), LaneType.Center);
    }

    /// <summary>
    /// 基于玩家位置 换道到目标车道，获取目标车道下的玩家位置
    /// </summary>
    /// <param name="playerPos"></param>
    /// <param name="playerDir"></param>
    /// <param name="lType"></param>
    /// <returns></returns>
    public Vector3 GetTargetPos(Vector3 playerPos, Vector3 playerDir, LaneType lType)
    {
        Vector3 targetPos = Vector3.zero;
        if (playerDir == Vector3.forward || playerDir == Vector3.back || playerDir == Vector3.up || playerDir == Vector3.down)
        {
            targetPos = new Vector3(GetLaneValue(lType), playerPos.y, playerPos.z);
        }
        else
        {
            targetPos = new Vector3(playerPos.x, playerPos.y, GetLaneValue(lType));
        }
        return targetPos;
    }

    public float GetLaneValue(LaneType lType)
    {
        // Any LaneType other than the three listed yields 0.
        float targetValue = 0;
        switch (lType)
        {
            case LaneType.Left:
                targetValue = leftLane;
                break;
            case LaneType.Center:
                targetValue = centerLane;
                break;
            case LaneType.Right:
                targetValue = rightLane;
                break;
        }

        return targetValue;
    }

    /// <summary>
    /// Returns the coordinate of endPos on the axis the lanes lie on: x for forward/back and
    /// up/down, z otherwise.
    /// </summary>
    public float GetCenterLane(Vector3 endPos, Vector3 playerDir)
    {
        float posLane = 0;
        if (playerDir == Vector3.forward || playerDir == Vector3.back)
        {
            posLane = endPos.x;
        }
        else if (playerDir == Vector3.up || playerDir == Vector3.down)
        {
            posLane = endPos.x;
        }
        else
        {
            posLane = endPos.z;
        }

        return posLane;
    }

    public LaneType GetLaneType(Vector3 playerPos, Vector3 playerDir)
    {
        float posLane = GetCenterLane(playerPos, playerDir);

        // Only Left or Right is returned. A position from the left lane up to the center, both
        // inclusive, is Left. Anything else is Right, including the exact right lane and points
        // beyond either outer lane. Moving forward with center 0 and left -1.8, -1 and 0 are Left,
        // while 0.5 and -2 are Right.
        if (playerDir == Vector3.forward || playerDir == Vector3.left || playerDir == Vector3.up)
        {
            if (leftLane <= posLane && posLane <= centerLane)
            {
                return LaneType.Left;
            }
            else
            {
                return LaneType.Right;
            }
        }

        // Here the left lane lies above the center, so the range check is mirrored.
        if (leftLane >= posLane && posLane >= centerLane)
        {
            return LaneType.Left;
        }
        else
        {
            return LaneType.Right;
        }
    }

    public float GetOffset(LaneType laneType)
    {
        // The offset sign does not depend on direction: Left is +deltaLane and Right is
        // -deltaLane.
        float offset = 0;
        switch (laneType)
        {
            case LaneType.Left:
                offset = deltaLane;
                break;
            case LaneType.Center:
                offset = 0;
                break;
            case LaneType.Right:
                offset = -deltaLane;
                break;
        }

        return offset;
    }
}
