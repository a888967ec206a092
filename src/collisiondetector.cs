/*
 * Runs a driving level through physics callbacks. Entering the first parking trigger stops the
 * vehicle and brings up the final parking zone, and entering that zone reports success through
 * GameDialogs on the main camera. A collision with a tagged traffic car switches off that car's
 * CharterScript for ten seconds. Any collision with something other than ground or parkref costs
 * one playerLife icon, and when only one icon is left the failure dialog opens instead. The
 * isCollided flag makes sure one contact costs at most one life until the body leaves a non-ground
 * collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collisiondetector : MonoBehaviour {
	
	public GameObject prisoner1;
	public GameObject speeedcar;
	public GameObject speeedcarduplicate;
	public GameObject speeedcarduplicate2;
	public GameObject lamborduplicate1;
	public GameObject speeedcar2;
	public GameObject finalpark;
	public GameObject prisoner2;
	public GameObject prisoner3;
	public GameObject prisoner4;
	public GameObject prisoner5;
	public GameObject prisoner6;
	public GameObject prisoner7;
	public GameObject prisoner8;
	public GameObject police;
	public GameObject police2;
	public GameObject police3;
	public GameObject bus;
	public GameObject controls;
	RaycastHit hit;
	
	public GameObject parking;
	public GameObject parkingRef;
	public GameObject secondParking;
	public GameObject secondParkingRef;
	public GameObject parking_final;
	public GameObject parkingRef_final;
	public bool parked;



	private Camera cam;

	public bool lifecheck;

	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;

	public GameObject[] playerLife;
	public GameObject life2;
	public GameObject life1;
	private int life = 150;
	private int levels;
	public Transform pickupPoint;
	public Transform water;
	public Transform waterfall;
	public static bool secondPhase;

	public int lifeCount;
	private bool isCollided;
	public AudioClip failSound;

	bool b;

	public Texture backdropTexture;
	
	GameObject xx;

	int valuefarm;

		
	// Use this for initialization
	void Start () {
		cam = GameObject.FindWithTag("MainCamera").camera;
		b = false;
		parked = false;
		lifecheck = false;
		// counterb is static, so its value outlives a scene reload; resetting it here starts each
		// load at zero.
		counterb = 0;
	
    }
	
	// Update is called once per frame
	void Update () {
				
	}

	/// <summary>
	/// Counts entries into the first parking trigger and is shared by every instance of this class.
	/// </summary>
	public static int counterb = 0;
	void OnTriggerEnter(Collider col)
	{


		// Making the body kinematic halts the vehicle in place. Hiding the zone keeps it from
		// firing again, and showing finalpark opens the next target. The fire coroutine then swaps
		// the vehicles half a second later.
		if (col.collider.tag == "parking1") {

				rigidbody.isKinematic = true;
			
				parking.SetActive(false);
				finalpark.SetActive(true);

			StartCoroutine("fire");
			counterb++;
			
		}

		// The zone that triggered is itself switched off, and the success dialog follows two
		// seconds later through end1.
		if (col.collider.tag == "finalpark") {
			
			rigidbody.isKinematic = true;
			speeedcarduplicate2.SetActive(false);
			col.collider.gameObject.SetActive(false);
			StartCoroutine("end1");
			
		}

	}
	
	void OnTriggerExit(Collider col)
	{
		
		
	}

	IEnumerator farm(){

		yield return new WaitForSeconds (0.2f);
	}
	
	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "lambor") {


			print ("ruk ja ");
			// Halts the car that was hit, not the first with its tag: two cars share this tag.
			col.collider.GetComponent<CharterScript>().enabled=false;
			StartCoroutine("trafficlambor", col.collider.gameObject);


		}
		// Each tag check is a separate if. The car that was hit is passed to its coroutine by
		// reference, so the same car is the one re-enabled.
		if (col.collider.tag == "porche") {
			
			
			print ("ruk ja ");

			col.collider.GetComponent<CharterScript>().enabled=false;
			StartCoroutine("trafficporche", col.collider.gameObject);
			
		}
		if (col.collider.tag == "porche2") {
			
			
			print ("ruk ja ");

			col.collider.GetComponent<CharterScript>().enabled=false;
			StartCoroutine("trafficporche2", col.collider.gameObject);
			
		}
		if (col.collider.tag == "buggati") {
			
			
			print ("ruk ja ");

			col.collider.GetComponent<CharterScript>().enabled=false;
			// The buggati tag reuses trafficporche3; all four traffic coroutines behave the same
			// way.
			StartCoroutine("trafficporche3", col.collider.gameObject);
			
		}

		// Traffic cars also pass this check, so hitting one costs a life as well as pausing it.
		// isCollided then blocks further loss until OnCollisionExit clears it.
		if (col.collider.tag != "ground" && col.collider.tag != "parkref" && !isCollided) {

						lifecheck = true;

			// lifeCount indexes playerLife from the top. With a count of 3, the first hit hides
			// element 2 and leaves a count of 2, and the next hides element 1 and leaves 1. The
			// third hit takes the failure branch and leaves the last icon visible.
			if (lifeCount > 1) {
								life -= 1;
		
								transform.audio.Play ();
								playerLife [lifeCount - 1].SetActive (false);
								lifeCount--;
						} else {
								print ("Bhai g dobara start karo");
								
						GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			
								// Freezing the body ends driving on failure.
								rigidbody.isKinematic = true;
								audio.PlayOneShot (failSound);
						}
				
				
					isCollided = true;
				}


		if (col.collider.name == "cone") {
			print ("Bus Takra with Cone");
		}


	}

	void OnCollisionExit(Collision col)
	{
	
			// Leaving any non-ground collider re-arms life loss, so the next hit counts again.
			if (col.collider.tag != "ground") {
			
				isCollided = false;
			}
		
	}

	/// <summary>
	/// This is the second phase after the first park: it shows the next set of vehicles and
	/// switches the life marker from life1 to life2.
	/// </summary>
	IEnumerator fire(){
		yield return new WaitForSeconds(0.5f);
		speeedcar2.SetActive(false);
		speeedcar.SetActive(true);
		lamborduplicate1.SetActive(true);
		life2.SetActive(true);
		life1.SetActive(false);
		speeedcarduplicate.SetActive(true);
		speeedcarduplicate2.SetActive(false);
		
	}

	IEnumerator end1(){
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}

	/// <summary>
	/// Waits t seconds and shows prisoners and police, then switches to cam2 0.3 seconds later.
	/// After 7 more seconds it freezes their animation and movement scripts and shows success.
	/// </summary>
	IEnumerator destination(float t){
		
		yield return new WaitForSeconds(t);
		prisoner5.SetActive (true);
		prisoner6.SetActive (true);		 
		police2.SetActive (true);
		prisoner7.SetActive (true);
		prisoner8.SetActive (true);
		yield return new WaitForSeconds(0.3f);
		cam2.SetActive (true);
		yield return new WaitForSeconds(7f);
		prisoner5.GetComponent<Animation>().enabled = false;
		prisoner5.GetComponent<CharterScript>().enabled = false;
		prisoner6.GetComponent<Animation>().enabled = false;
		prisoner6.GetComponent<CharterScript>().enabled = false;
		prisoner7.GetComponent<Animation>().enabled = false;
		prisoner7.GetComponent<CharterScript>().enabled = false;
		prisoner8.GetComponent<Animation>().enabled = false;
		prisoner8.GetComponent<CharterScript>().enabled = false;
		police2.GetComponent<Animation>().enabled = false;
		police2.GetComponent<CharterScript>().enabled = false;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}

	/// <summary>
	/// After t seconds the three characters start walking. Seven seconds later they are removed,
	/// the vehicle's physics is released, cam3 is turned off and TimeController is enabled on the
	/// main camera.
	/// </summary>
	IEnumerator pickdrop(float t){
	
		yield return new WaitForSeconds(t);	
		prisoner3.GetComponent<Animation> ().enabled = true;
		prisoner3.GetComponent<CharterScript> ().enabled = true;
		prisoner4.GetComponent<Animation> ().enabled = true;
		prisoner4.GetComponent<CharterScript> ().enabled = true;
		police3.GetComponent<Animation> ().enabled = true;
		police3.GetComponent<CharterScript> ().enabled = true;
		yield return new WaitForSeconds(7f);	
		prisoner3.SetActive(false);
		prisoner4.SetActive(false);
		police3.SetActive(false);
		rigidbody.isKinematic = false;
		cam3.SetActive(false);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;

		}


	/// <summary>
	/// Each traffic coroutine resumes, after ten seconds, the car that was hit and handed to it.
	/// </summary>
	IEnumerator trafficlambor(GameObject car){
			
			yield return new WaitForSeconds(10f);	
		car.GetComponent<CharterScript> ().enabled = true;
		}

	IEnumerator trafficporche(GameObject car){
		
		yield return new WaitForSeconds(10f);	
		car.GetComponent<CharterScript> ().enabled = true;
	}


	IEnumerator trafficporche2(GameObject car){
		
		yield return new WaitForSeconds(10f);	
		car.GetComponent<CharterScript> ().enabled = true;
	}

	IEnumerator trafficporche3(GameObject car){
		
		yield return new WaitForSeconds(10f);	
		car.GetComponent<CharterScript> ().enabled = true;
	}

	/// <summary>
	/// This runs the same failure steps as the last-life branch of OnCollisionEnter, one second
	/// after the call.
	/// </summary>
	IEnumerator end(){
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		print ("Bhai g dobara start karo");
		
		rigidbody.isKinematic = true;
		audio.PlayOneShot (failSound);
	}
}
