/// <summary>
/// Anything that can be hit. Only its damage kinds are used by the units.
/// </summary>
public class Entity
{
	public enum DamageType
	{
		Physical,
		Mine
	}
}
