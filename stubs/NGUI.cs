// Stand-in for the NGUI plug-in: widgets keep what is set on them and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public string text { get; set; }
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }

	public void MakePixelPerfect()
	{
	}
}

/// <summary>
/// NGUI's touch system sends OnClick() to the touched object; the host does it with SendMessage.
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public UIEventListener.VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}
}
