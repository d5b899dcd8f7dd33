using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pooled component whose timers and flashes run through KJTime and end with it.
/// </summary>
public class KJBehavior : MonoBehaviour
{
	protected KJTime.SpaceType TimeSpaceType { get; set; }

	protected float DeltaTime
	{
		get { return Time.deltaTime; }
	}

	// The delegates this behaviour handed to KJTime.
	private List<KJTime.TimeDelegate> timers = new List<KJTime.TimeDelegate>();

	private class Flash
	{
		public KJTime.TimeDelegate on, off, done;
		public int lastTick;
		private int tick;

		public void Tick()
		{
			tick++;
			if (tick % 2 == 1)
				off();
			else
				on();
			if (tick == lastTick && done != null)
				done();
		}
	}

	protected void AddTimer(KJTime.TimeDelegate function, float time = 0, int repeat = 0)
	{
		timers.Add(function);
		KJTime.Add(function, time, repeat);
	}

	protected void RemoveTimerOrFlash(KJTime.TimeDelegate function)
	{
		foreach (KJTime.TimeDelegate timer in timers.FindAll(t => t == function))
		{
			KJTime.Remove(timer);
			timers.Remove(timer);
		}
	}

	protected void RemoveAllTimers()
	{
		foreach (KJTime.TimeDelegate timer in timers)
			KJTime.Remove(timer);
		timers.Clear();
	}

	/// <summary>
	/// Calls flashOn at once, then flashOff and flashOn in turn every interval, for times on/off
	/// cycles (0: until removed); onComplete follows the last flashOff.
	/// </summary>
	protected void AddFlash(KJTime.TimeDelegate flashOn, KJTime.TimeDelegate flashOff, float interval, int times = 0, KJTime.TimeDelegate onComplete = null)
	{
		Flash flash = new Flash { on = flashOn, off = flashOff, done = onComplete, lastTick = times * 2 - 1 };
		flashOn();
		AddTimer(flash.Tick, interval, times == 0 ? 0 : flash.lastTick);
	}

	/// <summary>
	/// Hands the object back to its pool.
	/// </summary>
	protected void Deactivate()
	{
		RemoveAllTimers();
		OnDeactivate();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Sent by KJActivePool when the object is handed out.
	/// </summary>
	protected virtual void OnActivate()
	{
	}

	protected virtual void OnDeactivate()
	{
	}
}
