using System.Collections.Generic;

/// <summary>
/// Another player met as a rival; its lists and stats are made with it, ready to be decoded into.
/// </summary>
public class RivalData
{
	public int sector;
	public int shipId;
	public string facebook_id;
	public string displayName;
	public Stats stats = new Stats();
	public List<ModuleData> moduleDataList = new List<ModuleData>();
	public List<ItemBasic> equipList = new List<ItemBasic>();
}
