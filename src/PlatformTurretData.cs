/// <summary>
/// One turret of a platform: its slot index, aim and firing rhythm.
/// </summary>
public class PlatformTurretData
{
	public enum MoveMent
	{
		Still
	}

	public int index;
	public float direction;
	public Weapon weapon;
	public float shootTime;
	public float stopTime;
	public float delay;
	public PlatformTurretData.MoveMent moveMent;
	public float speedY;
}
