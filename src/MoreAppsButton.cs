using UnityEngine;

/// <summary>
/// Placeholder; clicks are handled by mainmenu's raycast instead.
/// </summary>
public class MoreAppsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
	}
}
