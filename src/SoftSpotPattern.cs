/// <summary>
/// A weak point of a boss, placed by direction and distance from its centre.
/// </summary>
public class SoftSpotPattern
{
	public BossWeaponPattern bossWeaponPattern = BossWeaponPattern.None;
	public float radius;
	public float direction;
	public float distance;
	public float lifeFactor = 1f;
	public bool cycleWithWeapon;
	public bool isCycling;
	public bool isManual;
	public bool reweaponPool;
}
