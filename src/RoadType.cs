/// <summary>
/// 路的类型
/// </summary>
public enum RoadType {
	SingleTurnRoad,
	LeftRightTurnRoad,
	SkyRoad,
	SpaceRoad
}
