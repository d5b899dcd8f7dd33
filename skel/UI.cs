// Throw-away skeleton: declarations only, replaced by the real classes.
using System.Collections.Generic;
using UnityEngine;
public class UIController
{
	public static void ShowWait(float time, KJTime.TimeDelegate a = null, KJTime.TimeDelegate onTimeOut = null, KJTime.TimeDelegate c = null, bool flag = false) { }
	public static void ClosePopUp() { }
	public static void UpdateCurrency() { }
	public static void ShowStory(int storyId) { }
	public static void ShowEnemyBar() { }
	public static void HideEnemyBar() { }
	public static void ShowHeader(string title, string subtitle, KJTime.TimeDelegate onDone, bool flag, CombatHeader.ColorType colorType) { }
}
public class CombatHeader
{
	public enum ColorType
	{
		Red
	}
}
public class HangarController : MonoBehaviour
{
	public enum PanelType
	{
		
	}
	public static HangarController Singleton { get; set; }
	public void SwapTo(HangarController.PanelType panelType, bool backwards) { }
}
public class InputController
{
	public static float LargestMarkedDistance { get; set; }
	public static void BeginMark() { }
	public static void LockControls() { }
	public static void LockControlsExceptFor(KJNGUIButtonFunction button) { }
	public static bool IsLockedOut(KJNGUIButtonFunction button) { return default; }
	public static void UnlockControls() { }
}
public class TutorialTapHere : MonoBehaviour
{
	public void Deploy(GameObject target, UISprite glowSprite, Color glowColor, float yOffset, float moveRange, bool hideTapHere) { }
}
public class Story
{
	public List<StoryPair> list;
}
public class StoryPair
{
	public int gemGain;
	public int creditGain;
	public int tutorialId;
	public string contentLine;
	public StoryCharacter character;
	public static Story At(int storyId) { return default; }
	public static void Initialize() { }
}
public class StoryCharacter
{
	public static StoryCharacter ENGINEER;
	public static StoryCharacter ELI;
	public string name;
	public string spriteName;
	public Color textColor;
}
