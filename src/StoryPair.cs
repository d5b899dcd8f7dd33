using System.Collections.Generic;

/// <summary>
/// One line of a story and its speaker. The story table is static and shared: each story id
/// maps to one Story whose entries are built once by Initialize.
/// </summary>
public class StoryPair
{
	private static Dictionary<int, Story> storyTable;
	private static bool hasBeenInit = false;
	public int gemGain;
	public int creditGain;
	public int tutorialId = -1;
	public string contentLine;
	public StoryCharacter character;

	public static Story At(int storyId)
	{
		return storyTable[storyId];
	}

	/// <summary>
	/// One story for each story id of the tutorial table; the comments give the tutorial ids.
	/// </summary>
	public static void Initialize()
	{
		if (hasBeenInit)
		{
			return;
		}
		hasBeenInit = true;
		storyTable = new Dictionary<int, Story>();
		StoryCharacter engineer = StoryCharacter.ENGINEER;
		StoryCharacter player = StoryCharacter.PLAYER;
		// Tutorials 0 to 3, in the hangar.
		AddLine(0, engineer, "Welcome to the hangar, @N. Your ship is fuelled and on the launch pad.");
		AddLine(0, player, "Good. Where do I start?");
		AddLine(0, engineer, "Tap the highlighted button to pick a sector. Take $50C to get going.", 0, 50);
		AddLine(1, engineer, "Each sector has six sub-sectors. Clear them in order to reach its boss.");
		AddLine(2, engineer, "Come back here between runs to spend what you have earned.");
		AddLine(3, engineer, "Your credits and gems show at the top. Spend them wisely.");
		// Tutorial 4: the pre-boss sub-sector; 6: an item in the inventory; 9: its follow-up.
		AddLine(4, engineer, "Sensors show a huge ship at the end of this sub-sector. Take it down to open the next sector.");
		AddLine(5, engineer, "You picked up an item! Open your inventory and equip it to make your ship stronger.");
		AddLine(6, engineer, "Nicely done. Items can be upgraded too; tap the highlighted button to try it.");
		// Tutorials 10: an elite, 11: mines, 12: rocks.
		AddLine(8, engineer, "Elite ship incoming! The waves hold back until it is destroyed, so focus your fire on it.");
		AddLine(9, engineer, "Mines ahead. Touch one and it blows up, hitting every ship nearby, enemies too.");
		AddLine(10, engineer, "Falling rocks! They hurt when they hit you. Steer clear of them.");
		// Tutorial 13: an item equipped; 16: its follow-up.
		AddLine(20, engineer, "Your gear is equipped. Tap the highlighted panel to see your ship's stats.");
		AddLine(21, engineer, "Every upgrade counts. Check your gear before each sector.");
		// Tutorial 17: a cargo ship (18, in the hangar, shares its story); 19: in the hangar.
		AddLine(22, engineer, "A cargo ship! Shoot it before it gets away; it drops $G, power-ups and cargo.");
		AddLine(25, engineer, "Supply boxes hold new items. Open one in the shop.");
		// Tutorial 20: ready for new ships.
		AddLine(23, engineer, "The shipyard is open. New ships are waiting in the hangar.");
		// Tutorials 21 to 38 are story ids 27 to 44. By sector type: 21 bullet hell, 23 raid, 26 elite,
		// 27 bonus, 32 boss quest, 33 brutal rocks, 34 brutal mines, 35 platforms; 29: the ally
		// joins. The others are in the hangar.
		AddLine(27, engineer, "This sector is thick with bullets. Keep moving and look for the gaps.");
		AddLine(28, engineer, "Friends can lend you their ships. Have a look at the social panel.");
		AddLine(29, engineer, "A raid! A massive enemy holds this sector. Strike hard and stay alive.");
		AddLine(30, engineer, "New modules are in. Fit them to your items for extra power.");
		AddLine(31, engineer, "Cleared sectors can be played again for more rewards.");
		AddLine(32, engineer, "This sector is packed with elites. Each one stops the waves until it goes down.");
		AddLine(33, engineer, "Bonus run! No boss here, just grab as many gems as you can.");
		AddLine(34, engineer, "Good work so far. Upgrade your ship before each run.");
		AddLine(35, StoryCharacter.ELI, "Eli here. I'm flying with you this time, @N.");
		AddLine(35, player, "Glad to have you. Stay close.");
		AddLine(36, engineer, "Your rival is out there. Beat their ship to climb the ranks.");
		AddLine(37, engineer, "Short of credits? Sell the items you no longer need.");
		AddLine(38, engineer, "Boss hunt! The sector's boss waits at the end. Bring it down.");
		AddLine(39, engineer, "Rock storm! Rocks rain down without pause, though each one hits a little softer.");
		AddLine(40, engineer, "Minefield! Rows of mines fill the way. Weave between them.");
		AddLine(41, engineer, "Enemy platforms ahead. Their walls close in and their turrets fire as they pass.");
		AddLine(42, engineer, "Your ship grows with every item. Check its stats after each upgrade.");
		AddLine(43, engineer, "The shop's stock changes. Look in now and then.");
		AddLine(44, engineer, "That's the basics, @N. The rest is up to you. Take $5G for the road.", 5, 0);
		// Tutorial 39: supply boxes cost over 100.
		AddLine(45, engineer, "Supply boxes cost more now. Cargo ships carry extra gems, so don't let them get away.");
	}

	private static void AddLine(int storyId, StoryCharacter character, string line, int gemGain = 0, int creditGain = 0)
	{
		if (!storyTable.ContainsKey(storyId))
		{
			storyTable[storyId] = new Story();
		}
		StoryPair storyPair = new StoryPair();
		storyPair.character = character;
		storyPair.contentLine = line;
		storyPair.gemGain = gemGain;
		storyPair.creditGain = creditGain;
		storyTable[storyId].list.Add(storyPair);
	}
}
