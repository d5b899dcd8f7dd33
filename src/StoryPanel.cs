/*
 * Shows a story as a sequence of speaker lines in a pop-up, typing each line out one character per
 * tick on a System time space timer. UpdateStory grants any gems or credits tied to the next pair,
 * sets the speaker name, portrait and text color, expands name and currency tokens, and starts
 * Speech; blogCount then points at the following pair. Speech stops itself at the end of a line
 * and sets the pause flag, so the next tap advances. A tap while typing shows the whole line and
 * moves straight on to the next one.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoryPanel : KJBehavior
{
	public UILabel textLabel;
	public UISprite characterImage;
	public UILabel characterName;
	private int blogCount = 0;
	private int charCount = 0;
	private List<StoryPair> storyList;
	private Story story;
	private string currentBlogString;
	private bool isPuaseForNewBlog = false;
	private bool isEndingBlog = false;
	private const string CreditToken = "$";

	public void Deploy(Story story)
	{
		this.TimeSpaceType = KJTime.SpaceType.System;
		this.storyList = story.list;
		this.story = story;
		this.blogCount = 0;
		this.charCount = 0;
		this.UpdateStory();
		this.gameObject.SetActive(true);
	}

	private void UpdateStory()
	{
		this.isEndingBlog = false;
		// blogCount equals the count only after the last pair has been shown, so the next advance
		// closes the pop-up.
		if (this.blogCount == this.storyList.Count)
		{
			KJCanary.PlaySoundEffect("BackButton");
			UIController.ClosePopUp();
			return;
		}
		StoryPair storyPair = this.storyList[this.blogCount];
		// Rewards are granted whenever the pair is shown.
		if (storyPair.gemGain > 0)
		{
			ProfileController.Gems += storyPair.gemGain;
			UIController.UpdateCurrency();
		}
		if (storyPair.creditGain > 0)
		{
			ProfileController.Credits += storyPair.creditGain;
			UIController.UpdateCurrency();
		}
		this.textLabel.text = string.Empty;
		this.textLabel.color = storyPair.character.textColor;
		if (storyPair.character.name == "@N")
		{
			KJCanary.PlaySoundEffect("CutSend");
		}
		else
		{
			KJCanary.PlaySoundEffect("CutGet");
		}
		// Once narrative progress passes 197, the engineer's lines are shown as ELI.
		if (storyPair.character == StoryCharacter.ENGINEER && ProfileController.Singleton.narrativeProgress > 197)
		{
			storyPair.character = StoryCharacter.ELI;
		}
		this.characterName.text = storyPair.character.name.Replace("@N", ProfileController.DisplayName).ToUpper();
		this.characterImage.spriteName = storyPair.character.spriteName;
		this.characterImage.MakePixelPerfect();
		this.currentBlogString = storyPair.contentLine;
		// @NN is replaced before @N; otherwise @N would match its first two characters and leave a
		// stray N.
		this.currentBlogString = this.currentBlogString.Replace("@NN", ProfileController.DisplayName.ToUpper());
		this.currentBlogString = this.currentBlogString.Replace("@N", ProfileController.DisplayName);
		this.currentBlogString = this.ReplaceCurrencyText(this.currentBlogString);
		// Starts at 1 so the first tick already shows one character.
		this.charCount = 1;
		this.AddTimer(new KJTime.TimeDelegate(this.Speech));
		this.blogCount++;
	}

	private string ReplaceCurrencyText(string inputText)
	{
		if (string.IsNullOrEmpty(inputText))
		{
			return inputText;
		}
		string result = inputText;
		// Each pass rewrites the first $ token and every identical copy of it. For example, $50C
		// becomes [FFD264]50 Credits[-] and $1G becomes [80E7FF]1 Gem[-].
		while (result.Contains("$"))
		{
			int tokenIndex = -1;
			int tokenEnd = -1;
			int suffixIndex = -1;
			string token;
			bool isGem = false;
			tokenIndex = result.IndexOf("$");
			string remainder = result.Substring(tokenIndex);
			int creditIndex = remainder.IndexOf("C");
			int gemIndex = remainder.IndexOf("G");
			// Whichever of C or G comes first after the $ decides the currency.
			if ((creditIndex < gemIndex || gemIndex == -1) && creditIndex != -1)
			{
				isGem = false;
				suffixIndex = creditIndex;
			}
			if ((gemIndex < creditIndex || creditIndex == -1) && gemIndex != -1)
			{
				isGem = true;
				suffixIndex = gemIndex;
			}
			if (suffixIndex != -1)
			{
				tokenEnd = tokenIndex + suffixIndex;
				token = remainder.Substring(0, suffixIndex + 1);
			}
			else
			{
				// With no suffix only the bare $ is replaced, which removes every $ and ends the
				// loop.
				token = "$";
			}
			string replacement = token;
			if (suffixIndex != -1)
			{
				string suffix = (!isGem) ? "C" : "G";
				string label = string.Empty;
				bool isPlural = false;
				// A bare $C or $G gets no space and is always plural. An amount that fails to
				// parse counts as 0 and stays singular.
				if (suffixIndex > 1)
				{
					label += " ";
				}
				label += ((!isGem) ? "Credit" : "Gem");
				if (suffixIndex > 1)
				{
					string amountText = replacement.Substring(1, suffixIndex - 1);
					int amount = 0;
					int.TryParse(amountText, out amount);
					if (amount > 1)
					{
						isPlural = true;
					}
					if (isPlural)
					{
						label += "s";
					}
				}
				else
				{
					label += "s";
				}
				replacement = replacement.Replace(suffix, label);
				replacement += "[-]";
			}
			if (isGem)
			{
				replacement = "[80E7FF]" + replacement;
			}
			else
			{
				replacement = "[FFD264]" + replacement;
			}
			// Removing every $ from the replacement keeps the loop from finding the same token
			// again.
			replacement = replacement.Replace("$", string.Empty);
			result = result.Replace(token, replacement);
		}
		return result;
	}

	private void Speech()
	{
		string visibleText = this.currentBlogString.Substring(0, this.charCount);
		this.textLabel.text = visibleText;
		if (this.charCount == this.currentBlogString.Length && !this.isEndingBlog)
		{
			this.OnEndSpeech();
			this.isPuaseForNewBlog = true;
		}
		else
		{
			string nextChar = string.Empty;
			if (this.charCount < this.currentBlogString.Length)
			{
				nextChar = this.currentBlogString.Substring(this.charCount, 1);
			}
			bool inTag = false;
			// NGUI markup is skipped as one unit: charCount advances until the character just
			// passed is ], so a color tag never shows half-typed.
			if (nextChar == "[")
			{
				inTag = true;
				while (inTag)
				{
					this.charCount++;
					if (this.currentBlogString.Substring(this.charCount - 1, 1) == "]")
					{
						inTag = false;
					}
				}
			}
			else
			{
				this.charCount++;
			}
		}
	}

	private void OnEndSpeech()
	{
		// Only the first pair carries the tutorial id, set by TutorialData.Deploy, and -1 means
		// none. This runs at every line end and on skip, so PostDeploy is scheduled each time.
		if (this.storyList[0].tutorialId != -1)
		{
			TutorialData.PostDeploy(this.storyList[0].tutorialId);
		}
		this.RemoveTimerOrFlash(new KJTime.TimeDelegate(this.Speech));
	}

	private void OnTap()
	{
		if (this.isPuaseForNewBlog)
		{
			this.UpdateStory();
			this.isPuaseForNewBlog = false;
		}
		else
		{
			this.OnEndSpeech();
			// The ending flag makes the Speech call below show the full text without entering the
			// end-of-line branch again.
			this.isEndingBlog = true;
			this.charCount = this.currentBlogString.Length;
			this.Speech();
			this.UpdateStory();
			this.isPuaseForNewBlog = false;
		}
	}

	private void OnSkip()
	{
		this.OnEndSpeech();
		UIController.ClosePopUp();
	}
}
