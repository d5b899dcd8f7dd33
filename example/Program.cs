using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: runs the boot scene until it asks for a level, then the game scene of
/// one sector at a fixed 1/30 s a frame. Every rule is the game's own.
/// </summary>
public static class Program
{
	private const float FrameTime = 1f / 30f;
	private const float MaxGameTime = 900f;

	public static void Main(string[] args)
	{
		new GameObject("Splash").AddComponent<SplashController>();
		while (Application.requestedLevel == -1)
		{
			PlayerLoop.RunFrame(FrameTime);
		}
		Console.WriteLine("Boot asked for level " + Application.requestedLevel);

		if (args.Length == 2)
		{
			ProfileController.SetSector(int.Parse(args[0]));
			ProfileController.SubSector = int.Parse(args[1]);
		}
		int sector = ProfileController.SectorId;
		int subSector = ProfileController.SubSector;
		Console.WriteLine("Playing sector " + sector + "-" + subSector);

		GameController game = new GameObject("GameController").AddComponent<GameController>();
		PlayerLoop.RunFrame(FrameTime);
		Console.WriteLine("Wave type: " + WaveController.type);

		float time = FrameTime;
		bool won = false;
		while (time < MaxGameTime && !won && game.boss == null)
		{
			PlayerLoop.RunFrame(FrameTime);
			time += FrameTime;
			won = ProfileController.SectorId != sector || ProfileController.SubSector != subSector;
		}

		if (won)
		{
			Console.WriteLine("Won after " + time.ToString("F0") + " s; progress saved: sector " + ProfileController.SectorId + "-" + ProfileController.SubSector + ", " + ProfileController.SectorsUnlocked + " unlocked");
		}
		else if (game.boss != null)
		{
			Console.WriteLine("Boss deployed after " + time.ToString("F0") + " s: " + game.boss.bossPattern.name.Trim() + " (" + game.boss.bossPattern.bossImageName + ")");
		}
		else
		{
			Console.WriteLine("No end within " + MaxGameTime + " s of game time");
		}
	}
}
