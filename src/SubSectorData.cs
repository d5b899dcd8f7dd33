/// <summary>
/// Six shared sub-sector presets are exposed through static properties only this class can set, and
/// Reset consults the hasBeenInit flag.
/// </summary>
public class SubSectorData
{
	static bool hasBeenInit = false;
	public static SubSectorData Balanced { get; private set; }
	public static SubSectorData BulletHell { get; private set; }
	public static SubSectorData AoE { get; private set; }
	public static SubSectorData Mines { get; private set; }
	public static SubSectorData Fleet { get; private set; }
	public static SubSectorData Elite { get; private set; }

	public static void Reset()
	{
		if (!hasBeenInit)
		{
		}
	}
}
