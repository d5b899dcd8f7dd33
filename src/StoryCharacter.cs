using UnityEngine;

/// <summary>
/// A speaker of the stories. The player's name is "@N", replaced by the display name.
/// </summary>
public class StoryCharacter
{
	public static StoryCharacter ENGINEER = new StoryCharacter("Engineer", "Portrait_Engineer", new Color(1f, 0.82f, 0.4f, 1f));
	public static StoryCharacter ELI = new StoryCharacter("Eli", "Portrait_Eli", new Color(0.5f, 0.9f, 1f, 1f));
	public static StoryCharacter PLAYER = new StoryCharacter("@N", "Portrait_Player", new Color(1f, 1f, 1f, 1f));
	public string name;
	public string spriteName;
	public Color textColor;

	public StoryCharacter(string name, string spriteName, Color textColor)
	{
		this.name = name;
		this.spriteName = spriteName;
		this.textColor = textColor;
	}
}
