/// <summary>
/// Enemy kinds; DeployAsNormal shows each deployed enemy with the sprite named after its member.
/// </summary>
public enum EnemyPattern
{
	Standard,
	Support,
	SwirlGreen,
	Elite_RedLaser2
}
