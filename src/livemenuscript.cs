using UnityEngine;

public class livemenuscript : MonoBehaviour {
	
	public float translateX;
	public float rotateX;

	public GameObject target;
	public float heightOffset;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Aims at a point heightOffset above the target, then slides sideways, which makes the
		// camera orbit the target.
		transform.LookAt (new Vector3(target.transform.position.x , target.transform.position.y+heightOffset , target.transform.position.z));
		transform.Translate(translateX,0,0);
	}
}
