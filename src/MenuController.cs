using UnityEngine;

public class MenuController
{
	/// <summary>
	/// Only one tutorial prompter may deploy per menu; a new scene starts without one.
	/// </summary>
	public static bool HasTutorialPrompt { get; set; }

	public static void LoadToScene(int sceneIndex)
	{
		HasTutorialPrompt = false;
		Application.LoadLevel(sceneIndex);
	}
}
