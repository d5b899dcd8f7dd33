using UnityEngine;

/// <summary>
/// The combat header's view; UIController.ShowHeader fills and times it.
/// </summary>
public class CombatHeader : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel subtitleLabel;

	public enum ColorType
	{
		Red
	}
}
