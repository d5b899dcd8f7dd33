using UnityEngine;

/// <summary>
/// A glowing progress bar; the fraction shown is kept in progress.
/// </summary>
public class KJBarGlow : MonoBehaviour
{
	public float progress;

	/// <summary>
	/// instant skips the fill animation; nothing is animated here.
	/// </summary>
	public void SetProgress(float fraction, bool instant)
	{
		progress = fraction;
	}
}
