using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs every timer of the game from its Update. Made on first use and kept across scenes.
/// </summary>
public class KJTime : MonoBehaviour
{
	public delegate void TimeDelegate();
	public enum SpaceType { Game, UI, System }

	private class Timer
	{
		public TimeDelegate function;
		public float time;
		public float elapsed;
		public int repeat;
		public bool removed;
	}

	private static KJTime instance;
	private List<Timer> timers = new List<Timer>();

	private static KJTime Singleton
	{
		get
		{
			// Made again when a scene change or a test destroyed the last one.
			if (instance == null)
			{
				GameObject timeObject = new GameObject("KJTime");
				DontDestroyOnLoad(timeObject);
				instance = timeObject.AddComponent<KJTime>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Calls function every time seconds (0: every frame), repeat times (0: until removed). The
	/// first call comes after time, or next frame for 0, never at once.
	/// </summary>
	public static void Add(TimeDelegate function, float time = 0, int repeat = 0)
	{
		Singleton.timers.Add(new Timer { function = function, time = time, repeat = repeat });
	}

	/// <summary>
	/// Removed timers are only marked here and dropped after the pass, so this is safe inside a
	/// callback.
	/// </summary>
	public static void Remove(TimeDelegate function)
	{
		foreach (Timer timer in Singleton.timers)
		{
			if (timer.function == function)
				timer.removed = true;
		}
	}

	void Update()
	{
		// Timers added during this pass start next frame.
		int count = timers.Count;
		for (int i = 0; i < count; i++)
		{
			Timer timer = timers[i];
			timer.elapsed += Time.deltaTime;
			// A long frame calls a timer once for each interval that passed; a 0 timer once a frame.
			while (!timer.removed && timer.elapsed >= timer.time)
			{
				timer.elapsed -= timer.time;
				if (timer.repeat > 0 && --timer.repeat == 0)
					timer.removed = true;
				timer.function();
				if (timer.time <= 0)
					break;
			}
		}
		timers.RemoveAll(timer => timer.removed);
	}
}
