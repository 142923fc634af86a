/// <summary>
/// 玩家身上的特效
/// </summary>
public enum PlayerParticleType {
	/// <summary>
	/// SpacePlayerParticleController.ShowParticle accepts any of these values but always shows the
	/// same coin effect.
	/// </summary>
	Roll,
	Fly,
	HuLuFly,
	Change,
	SpeedUp,
	Magnet,
	Shield,
	GetCoin,
	GetSpaceCoin,
	GetProp,
	GetScore,
	GetPower,
	Attack
}
