/// <summary>
/// ItemBasic.LoadItem fills this with the item's module id, effective level and rarity-scaled
/// power.
/// </summary>
public class ModuleData
{
	public int moduleId;
	public int moduleLevel;
	public float modulePower;
}
