using UnityEngine;

/// <summary>
/// A glowing progress bar; the fraction shown is kept in progress.
/// </summary>
public class KJBarGlow : MonoBehaviour
{
	public float progress;

	public void SetProgress(float fraction, bool instant)
	{
		progress = fraction;
	}
}
