/// <summary>
/// LONE and SUPPORT are set by WaveController; WaveData picks STRAIGHT or CROSS for squad waves.
/// </summary>
public enum SquadManeuver
{
	LONE,
	SUPPORT,
	STRAIGHT,
	CROSS
}
