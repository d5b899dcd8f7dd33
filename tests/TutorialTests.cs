/*
 * Builds TutorialPrompter objects and checks their sequence. Input stays locked through the delay,
 * then the tutorial is marked done and its story shows. After that the tap marker and glow
 * highlight the prompter's button, and other buttons stay blocked until it is clicked. Other tests
 * check that one prompter deploys per menu, that a storyless tutorial highlights at once, and
 * which profile states let TutorialData.Deploy start each tutorial. They also check that a
 * completed tutorial never returns.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : UITest
{
	private static TutorialPrompter MakePrompter(int tutorialId, float delay)
	{
		TutorialPrompter prompter = new GameObject("Prompter").AddComponent<TutorialPrompter>();
		prompter.tutorialId = tutorialId;
		prompter.delay = delay;
		// The button sits at (100, 50), so the marker's placement can be checked against it.
		prompter.button = MakeButton();
		prompter.button.transform.position = new Vector3(100, 50, 0);
		prompter.tapHere = new GameObject("TapHere").AddComponent<TutorialTapHere>();
		// The marker starts hidden; the test relies on the prompter turning it on.
		prompter.tapHere.gameObject.SetActive(false);
		prompter.glowSprite = new GameObject("Glow").AddComponent<UISprite>();
		// A red glow, so the test can check that the prompter copies this colour onto the sprite.
		prompter.glowColor = new Color(1f, 0f, 0f, 1f);
		return prompter;
	}

	[Fact]
	public void PrompterLocksInputThenHighlightsItsButtonUntilClicked()
	{
		ButtonFlashBehavior other = MakeButton(7);
		TutorialPrompter prompter = MakePrompter(0, 0.5f);
		RunFor(0.2f);
		Click(other);
		// During the 0.5-second delay, a click on another button loads no scene and the tutorial
		// is not yet done.
		Assert.Equal(-1, Application.requestedLevel);
		Assert.False(TutorialData.HasCompleted(0));
		RunFor(0.4f);
		Assert.True(TutorialData.HasCompleted(0));
		Assert.True(StoryShown);
		// While the story is showing, the marker stays hidden.
		Assert.False(prompter.tapHere.gameObject.activeSelf);
		RunFor(3f);
		Assert.StartsWith("Welcome to the hangar, Pilot.", StoryText);
		Transform marker = prompter.tapHere.transform;
		Assert.True(marker.gameObject.activeSelf);
		Assert.Equal(100f, marker.position.x);
		// The marker keeps the button's x and sits 20 to 30 units above it.
		Assert.InRange(marker.position.y, 70f, 80f);
		Assert.Equal(prompter.glowColor, prompter.glowSprite.color);
		Click(other);
		// Other buttons stay blocked while the highlight is up.
		Assert.Equal(-1, Application.requestedLevel);
		Click(prompter.button);
		Assert.False(marker.gameObject.activeSelf);
		Click(other);
		// Clicking the highlighted button releases the lock, so the other button now loads scene
		// 7.
		Assert.Equal(7, Application.requestedLevel);
	}

	[Fact]
	public void OnlyOnePrompterDeploysPerMenu()
	{
		MakePrompter(0, 0);
		MakePrompter(1, 0);
		Frames(1);
		Assert.True(TutorialData.HasCompleted(0));
		// Of two prompters in the same menu, only the first one deploys.
		Assert.False(TutorialData.HasCompleted(1));
		// Loading another scene allows one more prompter to deploy.
		MenuController.LoadToScene(2);
		MakePrompter(1, 0);
		Frames(1);
		Assert.True(TutorialData.HasCompleted(1));
	}

	[Fact]
	public void StorylessTutorialHighlightsItsButtonStraightAway()
	{
		// Tutorial 4 is marked done before a prompter for tutorial 5 is made; tutorial 5 then
		// shows no story and the marker at once.
		ProfileController.Singleton.tutorialStatus[4] = true;
		TutorialPrompter prompter = MakePrompter(5, 0);
		RunFor(0.2f);
		Assert.True(TutorialData.HasCompleted(5));
		Assert.False(StoryShown);
		Assert.True(prompter.tapHere.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(9, 6, 1, 1, 0, 0, -1, false)]
	[InlineData(9, 6, 1, 1, 0, 0, 8, true)]
	[InlineData(6, 5, 1, 1, 0, 0, -1, false)]
	[InlineData(6, 5, 1, 1, 1, 0, -1, true)]
	[InlineData(6, 5, 1, 6, 1, 0, -1, false)]
	[InlineData(6, 5, 1, 6, 1, 0, 4, true)]
	[InlineData(4, 4, 1, 5, 0, 0, -1, false)]
	[InlineData(4, 4, 1, 6, 0, 0, -1, true)]
	[InlineData(20, 23, 1, 6, 0, 0, -1, false)]
	[InlineData(20, 23, 2, 4, 0, 0, -1, false)]
	[InlineData(20, 23, 2, 5, 0, 0, -1, true)]
	[InlineData(20, 23, 3, 1, 0, 0, -1, true)]
	[InlineData(13, 20, 1, 1, 0, 0, -1, false)]
	[InlineData(13, 20, 1, 1, 0, 1, -1, true)]
	[InlineData(39, 45, 5, 1, 0, 0, -1, false)]
	[InlineData(39, 45, 6, 1, 0, 0, -1, true)]
	public void TutorialDeploysItsStoryOnlyWhenItsConditionHolds(int tutorial, int story, int sector, int subSector, int items, int equips, int done, bool holds)
	{
		ProfileController.SetSector(sector);
		ProfileController.SubSector = subSector;
		for (int i = 0; i < items; i++)
		{
			ProfileController.Singleton.inventoryList.Add(new ItemBasic());
		}
		for (int i = 0; i < equips; i++)
		{
			ProfileController.Singleton.equipList.Add(new ItemBasic());
		}
		if (done != -1)
		{
			ProfileController.Singleton.tutorialStatus[done] = true;
		}
		TutorialData.Deploy(tutorial);
		Frames(150);
		Assert.Equal(holds, TutorialData.HasCompleted(tutorial));
		Assert.Equal(holds, StoryShown);
		if (holds)
		{
			// After 150 frames, the panel shows the full first line of the story at the given
			// index.
			Assert.Equal(StoryPair.At(story).list[0].contentLine, StoryText);
		}
	}

	[Fact]
	public void DoneTutorialNeverDeploysAgain()
	{
		TutorialData.Deploy(1);
		Assert.True(StoryShown);
		UIController.ClosePopUp();
		TutorialData.Deploy(1);
		// Once a tutorial has run and its popup is closed, deploying it again shows nothing.
		Assert.False(StoryShown);
	}
}
