/// <summary>
/// A timed effect on a unit; while active, its power is added to each hit.
/// </summary>
public class Buff
{
	public bool IsActive { get; set; }
	public float power;
}
