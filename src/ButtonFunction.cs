using UnityEngine;

/// <summary>
/// Loads the scene with index levelToLoad when the object is clicked.
/// </summary>
public class ButtonFunction : MonoBehaviour {

	
	public int levelToLoad;
	
	// Use this for initialization
	void Start () {
		// Requires an NGUI collider on this object to receive clicks.
		UIEventListener.Get(gameObject).onClick += MyClickFunction;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void MyClickFunction (GameObject gameObject)
	{		
		Application.LoadLevel(levelToLoad);
	}
}
