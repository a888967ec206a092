using UnityEngine;

/// <summary>
/// Assigns the texture at startup; renderer.material gives this object its own material instance.
/// </summary>
public class planetexture : MonoBehaviour {

	public Texture planetTexture;

	// Use this for initialization
	void Start () {

		transform.gameObject.renderer.material.mainTexture = planetTexture;
	
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
