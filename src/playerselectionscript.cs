/*
 * Runs a vehicle selection screen. exnumber, from 1 to 4, is the vehicle on show and is moved by
 * the left and right buttons. Each frame the code compares the saved cash in PlayerPrefs under
 * "myCash" with that vehicle's price to decide whether it is unlocked, then shows only that
 * vehicle's model and bar. The static bus carries the choice to later scenes, and isSelected gates
 * the select button, which loads the next level. Escape on Android returns to the previous level.
 */
using UnityEngine;
public class playerselectionscript : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// This is static so the next scene can read the chosen vehicle; it always matches exnumber,
	/// from 1 to 4.
	/// </summary>
	public static int bus=1;
	int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject busselect;
	public GameObject red;
	public GameObject yellow;
	public GameObject left;
	public GameObject right;
	public GameObject three;
	public GameObject four;
	public GameObject bar1;
	public GameObject bar2;
	public GameObject bar3;
	public GameObject bar4;

	public static bool isSelected;

	public TextMesh prices;
	public TextMesh totalSCore;

	private bool isChanged;

	// Use this for initialization
	void Start () {
		busselect.SetActive(true);
		bus = 1;
		isSelected = false;
		exnumber = 1;
		// PlayerPrefs.GetInt returns 0 when the key is absent, so a new player sees 0 $.
		totalSCore.text = PlayerPrefs.GetInt ("myCash") + " $";
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		// Cash is only compared here, never deducted: vehicle 2 needs 1000, vehicle 3 needs 2500
		// and vehicle 4 needs 500. For example, with 800 cash vehicle 4 can be selected, while
		// vehicle 2 shows locked with "1000 $".
		if (exnumber == 1) {
			textLocked.SetActive(false);
			isSelected = true;
			prizeObj.SetActive(false);
			prices.text =" ";
		} 
		else if (exnumber == 2) {

			if(PlayerPrefs.GetInt ("myCash") >= 1000)
			{
				textLocked.SetActive(false);
				isSelected = true;
				prizeObj.SetActive(false);
				prices.text =" ";
			}
			else
			{
				textLocked.SetActive(true);
				prices.text ="1000 $";
				prizeObj.SetActive(true);
				isSelected = false;
			}
		} 
	else if (exnumber == 3) {
			if(PlayerPrefs.GetInt ("myCash") >= 2500)
			{
				textLocked.SetActive(false);
				isSelected = true;
				prizeObj.SetActive(false);
				prices.text =" ";
			}
			else
			{
				textLocked.SetActive(true);
				prices.text ="2500 $";
				prizeObj.SetActive(true);
				isSelected = false;
			}
			
		} else if (exnumber == 4) {
		if(PlayerPrefs.GetInt ("myCash") >= 500)
		{
			textLocked.SetActive(false);
			isSelected = true;
			prices.text =" ";
		prizeObj.SetActive(false);	
		}
		
		else
		{
			textLocked.SetActive(true);
			prices.text ="500 $";
		    prizeObj.SetActive(true);
			isSelected = false;
		}
		}
		
		// "choice" is written as 1 every frame, whatever the value of exnumber.
		PlayerPrefs.SetInt ("choice", 1);
		Debug.Log ("update");
		// Each branch activates exactly one of yellow, red, three and four plus the matching bar,
		// and mirrors exnumber into bus.
		if (exnumber == 1) {
			yellow.SetActive (true);
			three.SetActive (false);
			four.SetActive (false);
			red.SetActive (false);
			bar1.SetActive(true);
			bar2.SetActive(false);
			bar3.SetActive(false);
			bar4.SetActive(false);

			bus = 1;
			Debug.Log ("left click" + bus + "xx");
			
			prices.text = " ";
				} else if (exnumber == 2) {
						yellow.SetActive (false);
						bus = 2;
						three.SetActive (false);
						four.SetActive (false);
						red.SetActive (true);
				bar1.SetActive(false);
				bar2.SetActive(true);
				bar3.SetActive(false);
				bar4.SetActive(false);
			Debug.Log ("left click" + bus + "yy");
		} else if (exnumber == 3) {
						yellow.SetActive (false);
						bus = 3;
						three.SetActive (true);
						red.SetActive (false);
						four.SetActive (false);
				bar1.SetActive(false);
				bar2.SetActive(false);
				bar3.SetActive(true);
				bar4.SetActive(false);
			Debug.Log ("left click" + bus + "yy");
				} else if (exnumber == 4) {
						yellow.SetActive (false);
						bus = 4;
						three.SetActive (false);
						red.SetActive (false);
						four.SetActive (true);
				bar1.SetActive(false);
				bar2.SetActive(false);
				bar3.SetActive(false);
				bar4.SetActive(true);
			Debug.Log ("left click" + bus + "yy");
		}

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown(0)) {
			Debug.Log(hit.collider.name);
						// Left raises exnumber up to 4 and right lowers it down to 1, which keeps
						// the index within 1 to 4.
						if (hit.collider.gameObject == left) {
				Debug.Log("left click" + bus + "");
								if (exnumber < 4) {
					 
										exnumber++;
								}
						} 

						if (hit.collider.gameObject == right && exnumber > 1 ) {
					Debug.Log("rite click" + bus + "");
								 exnumber--;
						} 

			// select only loads the next level when the vehicle on show is unlocked.
			if (hit.collider.name == "select" && isSelected == true) {
			
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
	}
}
