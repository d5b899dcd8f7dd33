// Throw-away skeleton: declarations only, replaced by the real classes.
using System.Collections.Generic;
using UnityEngine;
namespace KJUtilities
{
public static class KJMath
{
	public static float Cap(float value, float min, float max) { return default; }
	public static int Cap(int value, int min, int max) { return default; }
	public static float DirectionFromPosition(Vector3 from, Vector3 to) { return default; }
	public static float DistanceSquared2d(GameObject a, GameObject b) { return default; }
	public static T RandomMemberOf<T>(List<T> list, bool withoutRepeats) { return default; }
}
}
public class KJTime : MonoBehaviour
{
	public delegate void TimeDelegate();
	public enum SpaceType
	{
		System, UI
	}
	public static void Add(KJTime.TimeDelegate function, float time, int repeat) { }
	public static void Remove(KJTime.TimeDelegate function) { }
}
public class KJBehavior : MonoBehaviour
{
	protected KJTime.SpaceType TimeSpaceType { get; set; }
	protected float DeltaTime { get; set; }
	protected void AddTimer(KJTime.TimeDelegate function, float time = 0, int repeat = 0) { }
	protected void RemoveTimerOrFlash(KJTime.TimeDelegate function) { }
	protected void RemoveAllTimers() { }
	protected void AddFlash(KJTime.TimeDelegate flashOn, KJTime.TimeDelegate flashOff, float interval, int times = 0, KJTime.TimeDelegate onComplete = null) { }
	protected void Deactivate() { }
	protected virtual void OnActivate() { }
	protected virtual void OnDeactivate() { }
}
public class KJSpriteBehavior : KJBehavior
{
	protected tk2dSprite sprite { get; set; }
	protected float FlatScale { get; set; }
	protected float RotationByRadians { get; set; }
}
public class KJNGUIButtonFunction : KJBehavior
{
	public TutorialTapHere tapHere;
	protected bool isPressed;
	protected bool hasBeenPressed;
	protected bool onPress;
	protected bool sceneDelay;
	protected UIWidget Widget { get; set; }
	protected void Start() { }
	protected virtual void StartHold() { }
	protected virtual void ReleaseHold() { }
	protected virtual void KJ_OnPress() { }
	protected virtual void KJ_OnClick() { }
	protected virtual void ExecuteMethod() { }
}
public static class KJActivePool
{
	public static GameObject GetNew(string poolName) { return default; }
	public static T GetNewOf<T>(string poolName) { return default; }
}
public static class KJDice
{
	public static float NextValue { get; set; }
	public static bool Roll(int percent) { return default; }
	public static bool SeededRoll(float chance) { return default; }
	public static int SeededRange(int min, int maxExclusive) { return default; }
	public static void SetListForSeed(int seed, int count) { }
	public static T RandomMemberOf<T>(List<T> list, bool withoutRepeats = false) { return default; }
}
public static class KJConvert
{
	public static List<T> EnumToList<T>() { return default; }
}
public class KJBarGlow : MonoBehaviour
{
	public void SetProgress(float progress, bool flag) { }
}
