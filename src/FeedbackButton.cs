using UnityEngine;

/// <summary>
/// Placeholder; clicks are handled by mainmenu's raycast instead.
/// </summary>
public class FeedbackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
	}
}
