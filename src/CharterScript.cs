using UnityEngine;

/// <summary>
/// Moves a traffic car or character forward along its facing; disabling it halts it.
/// </summary>
public class CharterScript : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		transform.Translate(0, 0, speed * Time.deltaTime);
	}
}
