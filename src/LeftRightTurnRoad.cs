/// <summary>
/// 左右转弯路：玩家选一边，路的终点就是那一边的终点
/// </summary>
public class LeftRightTurnRoad : RoadBase
{
    public RoadPathManager leftRoadPathManager;
    public RoadPathManager rightRoadPathManager;

    /// <summary>
    /// Called once the player picks a side; the next section is then built at that side's end.
    /// </summary>
    public RoadPathManager ChooseRoad(bool isLeft)
    {
        RoadPathManager path = isLeft ? leftRoadPathManager : rightRoadPathManager;
        endPointTran = path.endPointTran;
        return path;
    }
}
