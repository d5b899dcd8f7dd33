using UnityEngine;

/// <summary>
/// Boot component of scene 0: builds the static tables, then loads the profile.
/// </summary>
public class SplashController : MonoBehaviour
{
	private void Start()
	{
		BGGraphics.Initialize();
		BossPattern.Initialize();
		TutorialData.Initialize();
		Achievement.Initialize();
		StoryPair.Initialize();
		PlatformPattern.Initialize();
		DataController.CheckAndLoad();
	}
}
