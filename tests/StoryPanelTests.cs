/*
 * Exercises the story panel frame by frame. It types one visible character per frame, treats a
 * colour tag as one step, moves to the next entry on each tap and closes after the last one. Other
 * tests cover name and currency markers, rewards granted on every showing, skipping, and the
 * engineer's name switching with narrative progress.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoryPanelTests : UITest
{
	private static Story MakeStory(StoryCharacter character, params string[] lines)
	{
		// Every entry in the built story uses the same character.
		Story story = new Story();
		foreach (string line in lines)
		{
			story.list.Add(new StoryPair { character = character, contentLine = line });
		}
		return story;
	}

	[Fact]
	public void StoryTypesItsLinesAndMovesOnWithEachTapUntilItCloses()
	{
		ProfileController.DisplayName = "Kim";
		UIController.ShowStory(0);
		Frames(4);
		// Four frames show exactly four characters.
		Assert.Equal("Welc", StoryText);
		Assert.Equal("ENGINEER", UIController.storyPanel.characterName.text);
		// A tap while text is still typing moves straight to the next entry. The player's name
		// shows in capitals.
		UIController.storyPanel.SendMessage("OnTap");
		Assert.Equal("KIM", UIController.storyPanel.characterName.text);
		Frames(60);
		Assert.Equal("Good. Where do I start?", StoryText);
		UIController.storyPanel.SendMessage("OnTap");
		// The 50 credits are granted as soon as the entry carrying them is shown, before its text
		// has finished typing.
		Assert.Equal(50, ProfileController.Credits);
		Frames(120);
		Assert.EndsWith("Take [FFD264]50 Credits[-] to get going.", StoryText);
		UIController.storyPanel.SendMessage("OnTap");
		Assert.False(StoryShown);
		// The last tap closes the panel and plays the back-button sound.
		Assert.Equal("BackButton", KJCanary.lastSoundEffect);
	}

	[Fact]
	public void StoryShownOverAnotherStillTypesOneCharacterAFrame()
	{
		UIController.ShowStory(9);
		Frames(3);
		UIController.ShowStory(40);
		Frames(4);
		// The second story starts typing from its own beginning, at one character per frame, with
		// no extra speed left over from the first.
		Assert.Equal("Mine", StoryText);
	}

	[Fact]
	public void TypingSkipsColourTagsWhole()
	{
		Panel.Deploy(MakeStory(StoryCharacter.ENGINEER, "A [FF0000]B[-]"));
		List<string> shown = new List<string>();
		for (int i = 0; i < 6; i++)
		{
			Frames(1);
			shown.Add(StoryText);
		}
		// "[FF0000]" appears in a single frame, as does "[-]". The sixth frame adds nothing once
		// the line is complete.
		Assert.Equal(new[] { "A", "A ", "A [FF0000]", "A [FF0000]B", "A [FF0000]B[-]", "A [FF0000]B[-]" }, shown);
	}

	[Theory]
	[InlineData("@NN and @N", "KIM and Kim")]
	[InlineData("Take $5C now", "Take [FFD264]5 Credits[-] now")]
	[InlineData("Take $1C now", "Take [FFD264]1 Credit[-] now")]
	[InlineData("Get $G and $3C", "Get [80E7FF]Gems[-] and [FFD264]3 Credits[-]")]
	[InlineData("Pay $ now", "Pay [FFD264] now")]
	public void LineShowsWithNamesAndCurrenciesFilledIn(string line, string shown)
	{
		ProfileController.DisplayName = "Kim";
		Panel.Deploy(MakeStory(StoryCharacter.PLAYER, line));
		Frames(60);
		Assert.Equal(shown, StoryText);
		Assert.Equal("KIM", UIController.storyPanel.characterName.text);
	}

	[Fact]
	public void RewardsAreGrantedEachTimeAnEntryIsShown()
	{
		Story story = MakeStory(StoryCharacter.ENGINEER, "Here.");
		story.list[0].gemGain = 5;
		story.list[0].creditGain = 50;
		Panel.Deploy(story);
		// The labels already show the granted amounts right after Deploy.
		Assert.Equal("5", UIController.gemLabel.text);
		Assert.Equal("50", UIController.creditLabel.text);
		Panel.Deploy(story);
		// Deploying the same story again grants the rewards again, giving 10 gems and 100 credits.
		Assert.Equal(10, ProfileController.Gems);
		Assert.Equal(100, ProfileController.Credits);
	}

	[Fact]
	public void SkipClosesThePopupAndStopsTyping()
	{
		Panel.Deploy(MakeStory(StoryCharacter.ENGINEER, "A long line", "Next"));
		Frames(2);
		UIController.storyPanel.SendMessage("OnSkip");
		Frames(20);
		Assert.False(StoryShown);
		// Skipping after two frames freezes the text at two characters.
		Assert.Equal("A ", StoryText);
	}

	[Theory]
	[InlineData(197, "ENGINEER")]
	[InlineData(198, "ELI")]
	public void EngineerIsShownAsEliPastProgress197(int progress, string name)
	{
		ProfileController.Singleton.narrativeProgress = progress;
		Panel.Deploy(MakeStory(StoryCharacter.ENGINEER, "Hi"));
		// Progress 197 still shows ENGINEER, and 198 shows ELI.
		Assert.Equal(name, UIController.storyPanel.characterName.text);
	}
}
