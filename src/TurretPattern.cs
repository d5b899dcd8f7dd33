/// <summary>
/// A boss turret, placed by distance and direction from the boss centre.
/// </summary>
public class TurretPattern
{
	public float distance;
	public float direction;
	public BossWeaponPattern bossWeaponPattern;

	public TurretPattern(float distance, float direction, BossWeaponPattern bossWeaponPattern)
	{
		this.distance = distance;
		this.direction = direction;
		this.bossWeaponPattern = bossWeaponPattern;
	}
}
