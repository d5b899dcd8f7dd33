using UnityEngine;

/// <summary>
/// Boot component of scene 0: builds the static tables, then loads the profile.
/// </summary>
public class SplashController : MonoBehaviour
{
	private void Start()
	{
		BuildTables();
		DataController.CheckAndLoad();
	}

	public static void BuildTables()
	{
		BGGraphics.Initialize();
		BossPattern.Initialize();
		TutorialData.Initialize();
		Achievement.Initialize();
		StoryPair.Initialize();
		PlatformPattern.Initialize();
	}
}
