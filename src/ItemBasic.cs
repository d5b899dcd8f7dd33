/// <summary>
/// An item of the inventory, rebuilt from its saved fields. Only a module id above 0 gives it a
/// module.
/// </summary>
public class ItemBasic
{
	public int seed;
	public int level;
	public int upgradeLevel;
	public int rarity;
	public int moduleId;
	public bool isNew;
	public object module;

	public int EffectiveLevel { get { return level + upgradeLevel; } }

	/// <summary>
	/// Rarity multiplies the module's power: rarity 2 gives 3x the effective level.
	/// </summary>
	public float FinalModulePower { get { return EffectiveLevel * (1f + rarity); } }

	public static ItemBasic LoadItem(int level, int seed, int upgradeLevel, int rarity, int moduleId, bool isNew)
	{
		ItemBasic item = new ItemBasic();
		item.level = level;
		item.seed = seed;
		item.upgradeLevel = upgradeLevel;
		item.rarity = rarity;
		item.moduleId = moduleId;
		item.isNew = isNew;
		if (moduleId > 0)
		{
			ModuleData data = new ModuleData();
			data.moduleId = moduleId;
			data.moduleLevel = item.EffectiveLevel;
			data.modulePower = item.FinalModulePower;
			item.module = data;
		}
		return item;
	}
}
