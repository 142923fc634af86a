/// <summary>
/// 相机模式
/// </summary>
public enum CameraType {
	Normal,
	SingleLane,
	ClimbWall,
	Cliff,
	BossSpeedUp,
	StartGame,
	WinGame
}
