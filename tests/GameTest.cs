using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Base of the tests: the engine's scene and the game's statics start each test as a new player's,
/// with the boot scene's tables built and the preferences in a file of the tests' own.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const float FrameTime = 1f / 30f;
	protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests", "playerprefs.txt");

	protected GameTest()
	{
		PlayerLoop.Clear();
		Directory.CreateDirectory(Path.GetDirectoryName(PrefsFile));
		PlayerPrefs.filePath = PrefsFile;
		PlayerPrefs.DeleteAll();
		AccessToken.CurrentAccessToken = null;
		SocialController.id = "0";
		SocialController.isLoggedIn = false;
		InputController.UnlockControls();
		MenuController.HasTutorialPrompt = false;
		AchievementManager.posted.Clear();
		FlurryController.events.Clear();
		KJCanary.lastSoundEffect = null;
		Collectable.CargoSpawned = false;
		EnemyUnit.allActive.Clear();
		UnityEngine.Random.seed = 7;
		SplashController.BuildTables();
		ProfileController.Reset();
	}

	/// <summary>
	/// Runs the player loop for the given game time at a fixed frame time.
	/// </summary>
	protected static void RunFor(float seconds)
	{
		for (float time = 0; time < seconds; time += FrameTime)
		{
			PlayerLoop.RunFrame(FrameTime);
		}
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
	}
}
