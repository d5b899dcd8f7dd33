using UnityEngine;

/// <summary>
/// Locks the NGUI buttons (all, or all but one) and measures drags from a marked point.
/// </summary>
public static class InputController
{
	private static bool isLocked = false;
	private static KJNGUIButtonFunction exceptButton;
	private static Vector3 mark;
	private static float largestDistance;

	/// <summary>
	/// Largest distance of the pointer from the mark since BeginMark, measured when read.
	/// </summary>
	public static float LargestMarkedDistance
	{
		get
		{
			float distance = Vector3.Distance(mark, Input.mousePosition);
			if (distance > largestDistance)
			{
				largestDistance = distance;
			}
			return largestDistance;
		}
	}

	public static void BeginMark()
	{
		mark = Input.mousePosition;
		largestDistance = 0;
	}

	public static void LockControls()
	{
		isLocked = true;
		exceptButton = null;
	}

	public static void LockControlsExceptFor(KJNGUIButtonFunction button)
	{
		isLocked = true;
		exceptButton = button;
	}

	public static bool IsLockedOut(KJNGUIButtonFunction button)
	{
		return isLocked && button != exceptButton;
	}

	public static void UnlockControls()
	{
		isLocked = false;
		exceptButton = null;
	}
}
