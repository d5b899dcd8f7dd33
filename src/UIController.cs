using UnityEngine;

/// <summary>
/// Popup manager: the wait popup, the story panel, the combat header, the enemy bar and the
/// currency labels. The views are made on first use.
/// </summary>
public static class UIController
{
	public static GameObject waitPopup;
	public static StoryPanel storyPanel;
	public static CombatHeader header;
	public static GameObject enemyBar;
	public static UILabel gemLabel;
	public static UILabel creditLabel;
	private static KJTime.TimeDelegate waitTimeOut;
	private static KJTime.TimeDelegate headerDone;
	private const float HeaderTime = 2.5f;

	/// <summary>
	/// The wait popup closes itself after time seconds and then calls onTimeOut.
	/// </summary>
	public static void ShowWait(float time, KJTime.TimeDelegate a = null, KJTime.TimeDelegate onTimeOut = null, KJTime.TimeDelegate c = null, bool flag = false)
	{
		CheckViews();
		waitPopup.SetActive(true);
		waitTimeOut = onTimeOut;
		KJTime.Remove(WaitTimeOut);
		KJTime.Add(WaitTimeOut, time, 1);
	}

	private static void WaitTimeOut()
	{
		waitPopup.SetActive(false);
		KJTime.TimeDelegate onTimeOut = waitTimeOut;
		waitTimeOut = null;
		if (onTimeOut != null)
		{
			onTimeOut();
		}
	}

	/// <summary>
	/// Closes the wait popup, dropping its time-out, and the story panel.
	/// </summary>
	public static void ClosePopUp()
	{
		CheckViews();
		waitPopup.SetActive(false);
		waitTimeOut = null;
		KJTime.Remove(WaitTimeOut);
		// Deactivate also stops the panel's typing timer.
		storyPanel.SendMessage("Deactivate");
	}

	public static void UpdateCurrency()
	{
		CheckViews();
		gemLabel.text = ((int)ProfileController.Gems).ToString();
		creditLabel.text = ((int)ProfileController.Credits).ToString();
	}

	public static void ShowStory(int storyId)
	{
		CheckViews();
		storyPanel.SendMessage("Deactivate");
		storyPanel.Deploy(StoryPair.At(storyId));
	}

	public static void ShowEnemyBar()
	{
		CheckViews();
		enemyBar.SetActive(true);
	}

	public static void HideEnemyBar()
	{
		CheckViews();
		enemyBar.SetActive(false);
	}

	/// <summary>
	/// Shows the header for HeaderTime seconds, then hides it and calls onDone.
	/// </summary>
	public static void ShowHeader(string title, string subtitle, KJTime.TimeDelegate onDone, bool flag, CombatHeader.ColorType colorType)
	{
		CheckViews();
		header.titleLabel.text = title;
		header.subtitleLabel.text = subtitle;
		header.titleLabel.color = (colorType == CombatHeader.ColorType.Red) ? new Color(1f, 0.25f, 0.2f, 1f) : new Color(1f, 1f, 1f, 1f);
		header.gameObject.SetActive(true);
		headerDone = onDone;
		KJTime.Remove(HideHeader);
		KJTime.Add(HideHeader, HeaderTime, 1);
	}

	private static void HideHeader()
	{
		header.gameObject.SetActive(false);
		KJTime.TimeDelegate onDone = headerDone;
		headerDone = null;
		if (onDone != null)
		{
			onDone();
		}
	}

	/// <summary>
	/// Makes the views again when they were never made or their objects were destroyed.
	/// </summary>
	private static void CheckViews()
	{
		if (waitPopup != null)
		{
			return;
		}
		waitPopup = new GameObject("WaitPopup");
		waitPopup.AddComponent<UILabel>().text = "PLEASE WAIT";
		waitPopup.SetActive(false);
		storyPanel = new GameObject("StoryPanel").AddComponent<StoryPanel>();
		storyPanel.textLabel = MakeLabel("StoryText");
		storyPanel.characterName = MakeLabel("StoryName");
		storyPanel.characterImage = new GameObject("StoryCharacter").AddComponent<UISprite>();
		storyPanel.gameObject.SetActive(false);
		header = new GameObject("CombatHeader").AddComponent<CombatHeader>();
		header.titleLabel = MakeLabel("HeaderTitle");
		header.subtitleLabel = MakeLabel("HeaderSubtitle");
		header.gameObject.SetActive(false);
		enemyBar = new GameObject("EnemyBar");
		enemyBar.AddComponent<UISprite>().spriteName = "EnemyBar";
		enemyBar.SetActive(false);
		gemLabel = MakeLabel("GemLabel");
		creditLabel = MakeLabel("CreditLabel");
	}

	private static UILabel MakeLabel(string name)
	{
		return new GameObject(name).AddComponent<UILabel>();
	}
}
