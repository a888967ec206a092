/*
 * Runs the main menu. On start it loads the ad networks and shows an interstitial, and on Android
 * it builds a native exit dialog through a Java class. Each frame it casts a ray from the mouse,
 * and a left click on a collider named play, moreapps, feedback or exit triggers the matching
 * action. Escape on Android shows an ad and then the exit dialog.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject dialogexit;

	public GameObject feedbackButton;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject noButton;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	// Use this for initialization
	void Start () {
		
		AdNetwork.loadAdNetwork();
		HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID,HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.fetch();
		HZInterstitialAd.show();
		
		if (Application.platform == RuntimePlatform.Android) {
						// exitClassObject is only created on Android, and every call on it sits
						// behind the same platform check.
						exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
						exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
						exitClassObject.Call ("CreateExitDialog");
		}
	  
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape) ) {
			if(Application.platform == RuntimePlatform.Android){
				AdMob.showInterstitial();
				exitClassObject.Call ("ShowExitDialog");
			}
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// The ray is cast every frame, but only the frame of a left-button press acts on the hit.
		if (Physics.Raycast(ray, out hit)&&Input.GetMouseButtonDown(0))
		{
			
			Debug.Log(hit.collider.name);
		
			if(hit.collider.name == "play")
			{
			
				
						hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
						StartCoroutine(changecolor(hit.collider.gameObject));
						Application.LoadLevel(2);								
			}

			// The moreapps button matches either by collider name or by the GameObject assigned in
			// the inspector.
			if(hit.collider.name == "moreapps"||hit.collider.gameObject == moreapps)
			{
				Debug.Log ("more");
				AdNetwork.moreAppsLink();
			}

			if(hit.collider.name == "feedback")
			{
				Debug.Log ("more2");
				AdNetwork.SendFeedbackMail();
			}
			 if(hit.collider.name == "exit")
			{
						hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
						StartCoroutine(changecolor(hit.collider.gameObject));
						if(Application.platform == RuntimePlatform.Android){
							exitClassObject.Call ("ShowExitDialog");
						}
					
				}
			
			
		}
	}

	/// <summary>
	/// A click greys the sprite and this restores it to white 0.2 seconds later, giving a brief
	/// press flash.
	/// </summary>
	IEnumerator changecolor(GameObject gob)
	{

		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	}

	
}
