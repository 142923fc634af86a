/// <summary>
/// 玩家状态，Null 为普通奔跑
/// </summary>
public enum PlayerState {
	Null,
	Jump,
	Roll,
	Enlarge,
	Cliff,
	PreFly,
	PreSpringJump
}
