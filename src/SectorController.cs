public class SectorController
{
	/// <summary>
	/// The same sector, sub-sector and overwrite always give the same seed.
	/// </summary>
	public static int GetSeedForLevelSector(int sectorId, int subSector, int overWrite)
	{
		return (sectorId * 7919 + subSector) * 31 + overWrite;
	}
}
