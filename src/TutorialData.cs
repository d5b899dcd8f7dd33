/*
 * Holds the tutorial registry, a static list of entries whose id is their position in the list;
 * each entry has an optional story id, a condition and an optional prerequisite. Initialize builds
 * the list once. Deploy checks an entry's condition, marks it completed in the profile at once,
 * and then either opens its story or calls PostDeploy directly. The story panel calls PostDeploy
 * when the story's lines end, and after a short delay that runs the stored prompter's PostExecute.
 */
using System.Collections.Generic;

public class TutorialData
{
	private static List<TutorialData> tutorialList;
	public int id;
	/// <summary>
	/// -1 means the tutorial has no story and goes straight to PostDeploy.
	/// </summary>
	public int storyId = -1;
	public ConditionType conditionType;
	public bool isActive = true;
	/// <summary>
	/// -1 makes PreviousIsDone check the entry whose id is one lower.
	/// </summary>
	public int preId = -1;
	public TutorialPrompter tutorialPrompter;

	public static void Initialize()
	{
		// Repeated calls return here, so the list is built only once.
		if (hasBeenInit)
		{
			return;
		}
		hasBeenInit = true;
		tutorialList = new List<TutorialData>();
		// Ids follow call order, so inserting or removing a line shifts every later id. Cargo
		// deploys id 17, HasItem reads id 4, and tutorialStatus is indexed by these same ids.
		CreateTutorial(0, TutorialData.ConditionType.None, -1);
		CreateTutorial(1, TutorialData.ConditionType.None, -1);
		CreateTutorial(2, TutorialData.ConditionType.None, -1);
		CreateTutorial(3, TutorialData.ConditionType.None, -1);
		CreateTutorial(4, TutorialData.ConditionType.PreBossSector, -1);
		// Entries with story -1 and PreviousIsDone form chains in which each one becomes eligible
		// once the entry before it is done.
		CreateTutorial(-1, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(5, TutorialData.ConditionType.HasItem, -1);
		CreateTutorial(-1, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(-1, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(6, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(8, TutorialData.ConditionType.None, -1);
		CreateTutorial(9, TutorialData.ConditionType.None, -1);
		CreateTutorial(10, TutorialData.ConditionType.None, -1);
		CreateTutorial(20, TutorialData.ConditionType.HasEquip, -1);
		CreateTutorial(-1, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(-1, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(21, TutorialData.ConditionType.PreviousIsDone, -1);
		CreateTutorial(22, TutorialData.ConditionType.None, -1);
		CreateTutorial(22, TutorialData.ConditionType.None, -1);
		CreateTutorial(25, TutorialData.ConditionType.None, -1);
		CreateTutorial(23, TutorialData.ConditionType.ReadyForShips, -1);
		CreateTutorial(27, TutorialData.ConditionType.None, -1);
		CreateTutorial(28, TutorialData.ConditionType.None, -1);
		CreateTutorial(29, TutorialData.ConditionType.None, -1);
		CreateTutorial(30, TutorialData.ConditionType.None, -1);
		CreateTutorial(31, TutorialData.ConditionType.None, -1);
		CreateTutorial(32, TutorialData.ConditionType.None, -1);
		CreateTutorial(33, TutorialData.ConditionType.None, -1);
		CreateTutorial(34, TutorialData.ConditionType.None, -1);
		CreateTutorial(35, TutorialData.ConditionType.None, -1);
		CreateTutorial(36, TutorialData.ConditionType.None, -1);
		CreateTutorial(37, TutorialData.ConditionType.None, -1);
		CreateTutorial(38, TutorialData.ConditionType.None, -1);
		CreateTutorial(39, TutorialData.ConditionType.None, -1);
		CreateTutorial(40, TutorialData.ConditionType.None, -1);
		CreateTutorial(41, TutorialData.ConditionType.None, -1);
		CreateTutorial(42, TutorialData.ConditionType.None, -1);
		CreateTutorial(43, TutorialData.ConditionType.None, -1);
		CreateTutorial(44, TutorialData.ConditionType.None, -1);
		CreateTutorial(45, TutorialData.ConditionType.GemCargo, -1);
	}

	public static void CreateTutorial(int _storyId, TutorialData.ConditionType condition = ConditionType.None, int preId = -1)
	{
		TutorialData tutorialData = new TutorialData();
		tutorialData.storyId = _storyId;
		tutorialData.preId = preId;
		tutorialData.id = tutorialList.Count;
		tutorialData.conditionType = condition;
		tutorialList.Add(tutorialData);
	}

	public static void Deploy(int tutorialId, TutorialPrompter tutorialPrompter = null)
	{
		TutorialData tutorialData = tutorialList[tutorialId];
		if (tutorialData.CheckCondition(tutorialData))
		{
			// The entry is marked done before any story runs, so CheckCondition rejects it from
			// then on even if the story is skipped.
			tutorialData.isActive = false;
			tutorialData.tutorialPrompter = tutorialPrompter;
			ProfileController.Singleton.tutorialStatus[tutorialData.id] = true;
			if (tutorialData.storyId != -1)
			{
				StoryPair storyPair = StoryPair.At(tutorialData.storyId).list[0];
				// Tags the first pair so StoryPanel.OnEndSpeech can call PostDeploy with this id.
				storyPair.tutorialId = tutorialData.id;
				UIController.ShowStory(tutorialData.storyId);
			}
			else
			{
				TutorialData.PostDeploy(tutorialData.id);
			}
		}
	}

	public static bool CheckTutorialState(int tutorialId)
	{
		// True when the tutorial could run now or has already run; false only while it is pending
		// with its condition unmet.
		return TutorialData.CheckTutorial(tutorialId) || TutorialData.HasCompleted(tutorialId);
	}

	public static bool CheckTutorial(int tutorialId)
	{
		TutorialData tutorialData = tutorialList[tutorialId];
		return tutorialData.CheckCondition(null);
	}

	public static bool HasCompleted(int tutorialId)
	{
		return ProfileController.Singleton.tutorialStatus[tutorialId];
	}

	public bool CheckCondition(TutorialData tutorial = null)
	{
		// A completed tutorial never passes its condition again.
		if (ProfileController.Singleton.tutorialStatus[this.id])
		{
			return false;
		}
		switch (this.conditionType)
		{
		case TutorialData.ConditionType.None:
			return true;
		case TutorialData.ConditionType.PreviousIsDone:
			if (this.preId == -1)
			{
				if (ProfileController.Singleton.tutorialStatus[this.id - 1])
				{
					return true;
				}
			}
			else if (ProfileController.Singleton.tutorialStatus[this.preId])
			{
				return true;
			}
			break;
		case TutorialData.ConditionType.HasItem:
			// At sub-sector 6 this waits until tutorial 4, the pre-boss entry, is done.
			if (ProfileController.Singleton.inventoryList.Count > 0 && (ProfileController.SubSector != 6 || ProfileController.Singleton.tutorialStatus[4]))
			{
				return true;
			}
			break;
		case TutorialData.ConditionType.PreBossSector:
			if (ProfileController.SubSector == 6)
			{
				return true;
			}
			break;
		case TutorialData.ConditionType.ReadyForShips:
			// For example, SectorId 2 needs SubSector 5 or more, and from SectorId 3 on this
			// always holds.
			if ((ProfileController.SubSector > 4 && ProfileController.SectorId > 1) || ProfileController.SectorId > 2)
			{
				return true;
			}
			break;
		case TutorialData.ConditionType.AllySector:
			if (ProfileController.SectorId > 1)
			{
				return true;
			}
			break;
		case TutorialData.ConditionType.HasEquip:
			if (ProfileController.Singleton.equipList.Count > 0)
			{
				return true;
			}
			break;
		case TutorialData.ConditionType.GemCargo:
			if (Stats.BoxCostForLevel(ProfileController.SectorLevel) > 100)
			{
				return true;
			}
			break;
		}
		return false;
	}
	
	public static void PostDeploy(int tutorialId)
	{
		TutorialData data = tutorialList[tutorialId];
		// PostExecute runs after a 0.05 second delay rather than during this call.
		KJTime.Add(new KJTime.TimeDelegate(data.PostExecute), 0.05f, 1);
	}

	public void PostExecute()
	{
		// Tutorials deployed without a prompter, such as Cargo's, do nothing here.
		if (this.tutorialPrompter != null)
		{
			this.tutorialPrompter.PostExecute();
		}
	}

	public enum ConditionType
	{
		None,
		PreviousIsDone,
		HasItem,
		PreBossSector,
		ReadyForShips,
		AllySector,
		HasEquip,
		GemCargo
	}

	private static bool hasBeenInit = false;
}
