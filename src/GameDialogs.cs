using UnityEngine;

/// <summary>
/// The level's end dialogs, on the main camera; collisiondetector shows one when the level fails or
/// succeeds.
/// </summary>
public class GameDialogs : MonoBehaviour {

	public GameObject failedDialog;
	public GameObject successDialog;

	public void Dia_Failed () {
		failedDialog.SetActive(true);
	}

	public void Dia_Success () {
		successDialog.SetActive(true);
	}
}
