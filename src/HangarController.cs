using UnityEngine;

/// <summary>
/// Swaps the hangar's panels; panels holds one object per PanelType, in its order.
/// </summary>
public class HangarController : MonoBehaviour
{
	public enum PanelType
	{
		Main,
		Ships,
		Items,
		Shop
	}

	public static HangarController Singleton { get; set; }
	public GameObject[] panels = new GameObject[0];

	private void Awake()
	{
		Singleton = this;
	}

	public void SwapTo(HangarController.PanelType panelType, bool backwards)
	{
		for (int i = 0; i < this.panels.Length; i++)
		{
			this.panels[i].SetActive(i == (int)panelType);
		}
		InputController.UnlockControls();
	}
}
