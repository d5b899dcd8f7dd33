/// <summary>
/// Multiplayer session state. Play is single-player, so isMultiplayer stays false.
/// </summary>
public class NetworkController
{
	static NetworkController _Singleton = null;

	public static NetworkController Singleton
	{
		get
		{
			if (_Singleton == null)
			{
				_Singleton = new NetworkController();
			}
			return _Singleton;
		}
	}

	public bool isMultiplayer = false;
	public int currentRandomSeed;
}
