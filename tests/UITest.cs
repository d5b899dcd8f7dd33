/*
 * Receiver counts the Hit messages it is sent. UITest steps frames at FrameTime, fakes a tap with
 * press, release and click messages in that order, and builds bare buttons with a collider, a grey
 * sprite and an instant ButtonFlashBehavior. Its properties read the story panel, and Panel
 * refreshes the currency labels before handing the panel back.
 */
using UnityEngine;

public class Receiver : MonoBehaviour
{
	public int hits;

	private void Hit()
	{
		hits++;
	}
}

/// <summary>
/// Frames, taps and the views of the UI tests.
/// </summary>
public abstract class UITest : GameTest
{
	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.RunFrame(FrameTime);
		}
	}

	protected static void Click(Component button)
	{
		button.gameObject.SendMessage("OnPress", true);
		button.gameObject.SendMessage("OnPress", false);
		button.gameObject.SendMessage("OnClick");
	}

	protected static ButtonFlashBehavior MakeButton(int scene = -1)
	{
		GameObject go = new GameObject("Button");
		go.AddComponent<BoxCollider>();
		go.AddComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		ButtonFlashBehavior button = go.AddComponent<ButtonFlashBehavior>();
		button.sceneToLoad = scene;
		button.instant = true;
		return button;
	}

	protected static StoryPanel Panel
	{
		get
		{
			// Refreshes the currency labels first, so later label checks start from the current
			// profile values.
			UIController.UpdateCurrency();
			return UIController.storyPanel;
		}
	}

	protected static bool StoryShown
	{
		// Returns false when no story panel exists, rather than throwing.
		get { return UIController.storyPanel != null && UIController.storyPanel.gameObject.activeSelf; }
	}

	protected static string StoryText
	{
		get { return UIController.storyPanel.textLabel.text; }
	}
}
