/*
 * Runs one timed level: on enable it shows the current level's number marker, and on start it sets
 * that level's countdown, props and horse start pose from the stored level number. Each frame,
 * while the shared timer flag is on, Update counts down and shows the time, then handles time
 * running out a single time. The public methods let other code show or hide the driving controls
 * and load scene index 1.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controller : MonoBehaviour {

	public GameObject[] LEVEL_NUMBERS;
	public GameObject PLAYER; 
	/// <summary>
	/// Seconds left on the countdown, set per level in Start and reduced in Update.
	/// </summary>
	private float count;
	/// <summary>
	/// Static, so any script can pause or resume the countdown, and the value is shared across all
	/// instances.
	/// </summary>
	public static bool stop_timer;
	public tk2dTextMesh timer;
	/// <summary>
	/// One-shot guard: Start sets it true and the time-over block clears it, so that block runs
	/// once.
	/// </summary>
	public bool stop;

	public GameObject time,pauseBtn;
	public GameObject Rcccam;

	private void OnEnable() {
		// The array is zero-based and levels start at 1, so level 1 turns on element 0; a level
		// number outside the array's range throws here.
		LEVEL_NUMBERS [prefs1.GetLevelNumberCURRENT () - 1].SetActive (true);
	}

	public GameObject map,levelcomplete;
	public GameObject dummyCart,CarriageCart,playscreen;
	public GameObject sheep,goat,seedbags,seedbagDummy,lvlv9col;
	// Use this for initialization
	void Start () {
		// Turning the map off and straight back on makes Unity run its components' OnDisable and
		// OnEnable again.
		map.SetActive (false);
		map.SetActive (true);

		GameManager.Instance.count = 0;
		AudioListener.pause = false;
		stop = true;
		stop_timer = true;
		if (prefs1.GetLevelNumberCURRENT () == 1) {
			// Each level sets its own time limit and start pose. A level not listed here leaves
			// count at 0, so the first Update treats time as over. Levels 2 and 4 share a start
			// pose, and so do 11 and 12.
			count = 170;
			positioning("Horse_Ride", new Vector3(31.44f,-57.4f,336.38f), new Vector3(0,177.8929f,0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 2) {
			count = 230;
			dummyCart.SetActive (false);
			CarriageCart.SetActive (true);
			sheep.SetActive (true);
			positioning("Horse_Ride", new Vector3(204.68f,-58.03f,224.51f), new Vector3(0,-83.07529f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 3) {
			count = 120;
			positioning("Horse_Ride", new Vector3(-57.3f,-58.03f,465.6f), new Vector3(0,-103.3126f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 4) {
			count = 180;
			dummyCart.SetActive (false);
			CarriageCart.SetActive (true);
			goat.SetActive (true);
			positioning("Horse_Ride", new Vector3(204.68f,-58.03f,224.51f), new Vector3(0,-83.07529f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 5) {
			Debug.Log ("On 5!!");
			count = 110;
			CarriageCart.SetActive (true);
			positioning("Horse_Ride", new Vector3(-142.64f,-58.31f,170.95f), new Vector3(0,25.07458f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 6) {
			count = 120;
			CarriageCart.SetActive (true);
			seedbagDummy.SetActive (false);
			seedbags.SetActive (true);
			positioning("Horse_Ride", new Vector3(114.1198f,-57.58f,496.9506f), new Vector3(0,-130.5159f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 7) {
			count = 160;
			CarriageCart.SetActive (true);
			positioning("Horse_Ride", new Vector3(-147.13f,-58.21f,510f), new Vector3(0,127.7628f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 8) {
			count = 235;
			CarriageCart.SetActive (true);
			positioning("Horse_Ride", new Vector3(163.35f,-58.29f,219.7f), new Vector3(0,-69.50967f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 9) {
			count = 105;
			CarriageCart.SetActive (true);
			lvlv9col.SetActive (true);
			positioning("Horse_Ride", new Vector3(-118.94f,-58.29f,505.88f), new Vector3(0,168.3584f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 10) {
			count = 130;
			CarriageCart.SetActive (true);
			positioning("Horse_Ride", new Vector3(-129.8f,-58.3f,200.7f), new Vector3(0,37.75578f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 11) {
			count = 190;
			CarriageCart.SetActive (true);
			positioning("Horse_Ride", new Vector3(99.5594f,-58.35f,556.0685f), new Vector3(0,-88.59592f,0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 12) {
			count = 220;
			lvlv9col.SetActive (true);
			CarriageCart.SetActive (true);
			positioning("Horse_Ride", new Vector3(99.5594f,-58.35f,556.0685f), new Vector3(0,-88.59592f,0));
		}
		TsAdsManager.HideAdmob ();
		TsAdsManager.InitializeAdmobInterstitial ();

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			// GetKey is true on every frame the key is held, not only the frame it is pressed.
			Application.LoadLevel (1);
		}
		if (stop_timer) {
			count -= Time.deltaTime;
			// Example: count 170 gives minutes 2 and seconds 50, shown as "02:50".
			float minutes = Mathf.FloorToInt (count / 60);
			float seconds = Mathf.FloorToInt (count % 60);
		 
			timer.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		
			// The check is below 1 rather than 0, so this block runs as the display reaches 00:00.
			if (count < 1) {
				if (stop) {
					disable_carcontrols ();
					map.SetActive (false);
					time.SetActive (false);
					pauseBtn.SetActive (false);
					map.SetActive (false);
					playscreen.SetActive (false);

					// Making the player kinematic stops physics from moving it further.
					PLAYER.GetComponent<Rigidbody>().isKinematic=true;
					// Slides the object named "TimeOverScreen" to its local on-screen spot over
					// one second, after a half-second delay.
					iTween.MoveTo (GameObject.Find ("TimeOverScreen"), iTween.Hash ("x", -0.1f, "y", 2.02f, "time", 1.0f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
					AudioListener.pause = true;
					TsAdsManager.ShowUnityAd();
					stop = false;
				}
			}
		}
	}

	public void positioning(string name,Vector3 pos,Vector3 rot){
		// Position is set in the parent's space, but rotation is set in world space.
		GameObject.Find (name).transform.localPosition = pos;
		GameObject.Find (name).transform.eulerAngles = rot;
	}

	public void onNextlevel()
	{
		// Sets the time scale back to 1 before the load, so a different scale is not carried into
		// the next scene.
		Time.timeScale=1;
		Application.LoadLevel(1);
	}

	private void disable_carcontrols(){

		// Alpha 0 only makes each control image see-through. The objects stay active.
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().right.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().left.GetComponent<Image> ().color = new Color (1, 1, 1, 0);

		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().race.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().brake.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().steering.GetComponent<Image> ().color = new Color (1, 1, 1, 0);

	}
	public void disableControls(){

		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().right.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().left.GetComponent<Image> ().color = new Color (1, 1, 1, 0);

		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().race.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().brake.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().steering.GetComponent<Image> ().color = new Color (1, 1, 1, 0);

	}

	public void enableControls(){
	

		// Alpha 1 makes all five control images fully visible again, undoing disableControls and
		// disable_carcontrols.
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().right.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().left.GetComponent<Image> ().color = new Color (1, 1, 1, 1);

		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().race.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().brake.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().steering.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
	}
}
