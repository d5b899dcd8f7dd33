/// <summary>
/// Squad spaces both types 50 apart; Wedge lifts outer units 40 per step.
/// </summary>
public class SquadFormation
{
	public enum Type
	{
		Line,
		Wedge
	}
}
