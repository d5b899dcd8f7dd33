// Stand-in for the maker's sound player (KJCanary): no sound device, it keeps what it is asked to play.
using UnityEngine;

public class KJCanary
{
	static KJCanary _Singleton = null;

	public static string lastSoundEffect;
	public string musicMode;

	public static KJCanary Singleton
	{
		get
		{
			if (_Singleton == null)
				_Singleton = new KJCanary();
			return _Singleton;
		}
	}

	public static void PlaySoundEffect(string clipName, bool flag = false)
	{
		lastSoundEffect = clipName;
	}

	public static void PlaySoundEffect(string clipName, Vector3 position, bool flag)
	{
		lastSoundEffect = clipName;
	}

	public void SwitchToAmbience()
	{
		musicMode = "Ambience";
	}

	public void SwitchToRendered()
	{
		musicMode = "Rendered";
	}

	public void SwitchToCombat()
	{
		musicMode = "Combat";
	}
}
