/*
 * Runs a main menu scene. On start it sets the looping iTween wobble and pulse on the Play and
 * Rateus objects and slides the logo in. Escape or exitBtn moves the button group away and brings
 * the ExitScreen panel in, and noBtn reverses both moves. The static tick flag lets Escape start
 * that exit animation only once until noBtn raises it again.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour {

	public GameObject play;
	public GameObject rateUs;
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads. True means
	/// Escape is accepted.
	/// </summary>
	public static bool tick;

	// Use this for initialization
	void Start () 
	{
		// Set on each scene start because the static value may still be false from an earlier
		// visit.
		tick=true;
		// Clears the global audio pause so sound plays in the menu.
		AudioListener.pause =false;
		
		iTween.RotateTo(GameObject.Find ("Play"),iTween.Hash( 
		                                                     "z",3f,"loopType",iTween.LoopType.pingPong, "speed",4f, "easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find ("Rateus"),iTween.Hash( 
		                                                     "z",-3f,"loopType",iTween.LoopType.pingPong, "speed",4f, "easeType",iTween.EaseType.linear));
		
		iTween.ScaleTo(GameObject.Find ("Play"),iTween.Hash( 
		                                                  "x",1.05f,"y",1.05f ,"time",0.5f,"loopType",iTween.LoopType.pingPong, "easetype",iTween.EaseType.easeInBounce ));
		iTween.MoveTo(GameObject.Find ("logo"),iTween.Hash( 
		                                                  "x",-4.81f,"y",2.3f ,"time",1f,"delay",0.5f, "islocal",true,"easetype",iTween.EaseType.spring));
		}
	
	// Update is called once per frame
	void Update () 
	{
	    
		// GetKey is true on every frame the key is held, so tick stops the tweens from restarting
		// each frame.
		if (tick && Input.GetKey(KeyCode.Escape))
		 {
			iTween.MoveTo(GameObject.Find ("Buttons"),iTween.Hash( 
			                                             "y",-4.78f,"speed",8f, "islocal",true, "easetype",iTween.EaseType.spring));	
			iTween.MoveTo(GameObject.Find ("ExitScreen"),iTween.Hash(              
			                                                        "x",-0.99f,"y",0.8f,"time",1f,"delay",0.1f, "islocal",true,"easetype",iTween.EaseType.spring));
			setting_false();
		}
	
	}
	
	void exitBtn()
	{
			// Slides the buttons left instead of down as Escape does. Both paths put ExitScreen at
			// (-0.99, 0.8).
			iTween.MoveTo(GameObject.Find ("Buttons"),iTween.Hash( 
			                                             "x",-13.42f,"speed",15f, "islocal",true, "easetype",iTween.EaseType.easeOutBounce));	
			iTween.MoveTo(GameObject.Find ("ExitScreen"),iTween.Hash(              
			                     "x",-0.99f,"y",0.8f,"time",1f,"delay",0.1f, "islocal",true,"easetype",iTween.EaseType.easeOutBack));
			setting_false();
	}
	
	void playBtn()
	{
		Application.LoadLevel("1_levelselection");
	}
	
	void noBtn()
	{
		tick=true;
		iTween.MoveTo(GameObject.Find ("Buttons"),iTween.Hash( 
		                                                     "x",0f,"y",-0.1f,"speed",7f, "islocal",true , "easetype",iTween.EaseType.spring));	
		// Moves the panel back to y 19.7, above the 0.8 where it is shown.
		iTween.MoveTo(GameObject.Find ("ExitScreen"),iTween.Hash( 
		                                                        "x",-0.99f,"y",19.7f,"time",1f,"delay",0.1f, "islocal",true,"easetype",iTween.EaseType.easeOutBack));
		
	}
	
	void setting_false()
	{
		// Only lowers the flag. Start and noBtn raise it.
		if (tick) {
			    tick=false;
		}	
	}

	void yesbtn()
	{
		Application.Quit ();
	}
	
	void rateus()
	{
			TsAdsManager.RateUs ();		
	}
	
	
	
	
}
