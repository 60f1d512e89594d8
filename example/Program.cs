// The start: does Unity's part for the game's scripts, on the stand-ins of stubs/. It builds the menu's or a
// level's scene, sends OnEnable and Start, then reads commands from standard input, one a line:
// "wait S" runs frames for S seconds, "key Escape" runs one frame with Escape held, any other word is sent
// to the script's object as a button's message. After each command it prints what the scripts changed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const float Frame = 1f / 32;

	public static void Main (string[] args)
	{
		bool menu = args.Length > 0 && args[0] == "menu";
		GameObject script = menu ? Menu () : Level (int.Parse (args[1]));
		Func<string> state = menu ? MenuState : LevelState;
		Console.WriteLine (state ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine ("> " + line);
			if (words[0] == "wait")
				Wait (float.Parse (words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "key")
				Key (Enum.Parse<KeyCode> (words[1]));
			else
				script.SendMessage (words[0]);
			Console.WriteLine (state ());
		}
	}

	/// <summary>The main menu's scene, started; returns the object holding Mainmenu.</summary>
	public static GameObject Menu ()
	{
		GameObject.NewScene ();
		new GameObject ("Play");
		new GameObject ("Rateus");
		new GameObject ("logo");
		new GameObject ("Buttons").transform.localPosition = new Vector3 (0, -0.1f, 0);
		new GameObject ("ExitScreen").transform.localPosition = new Vector3 (-0.99f, 19.7f, 0);
		GameObject menu = new GameObject ("Mainmenu");
		menu.AddComponent<Mainmenu> ();
		menu.SendMessage ("Start");
		return menu;
	}

	/// <summary>Level n's scene, started; returns the object holding controller.</summary>
	public static GameObject Level (int n)
	{
		PlayerPrefs.SetInt ("LevelNumberCURRENT", n);
		GameObject.NewScene ();
		GameObject[] numbers = Enumerable.Range (1, 12).Select (i => Make ("level" + i, false)).ToArray ();
		GameObject time = Make ("time", true);
		GameObject player = Make ("Horse_Ride", true);
		player.AddComponent<Rigidbody> ();
		Make ("TimeOverScreen", true);
		tk2dScript controls = Make ("tk2dCamera", true).AddComponent<tk2dScript> ();
		controls.right = Control ("right");
		controls.left = Control ("left");
		controls.race = Control ("race");
		controls.brake = Control ("brake");
		controls.steering = Control ("steering");

		GameObject level = new GameObject ("controller");
		controller c = level.AddComponent<controller> ();
		c.LEVEL_NUMBERS = numbers;
		c.PLAYER = player;
		c.time = time;
		c.timer = time.AddComponent<tk2dTextMesh> ();
		c.pauseBtn = Make ("pauseBtn", true);
		c.map = Make ("map", true);
		c.playscreen = Make ("playscreen", true);
		c.dummyCart = Make ("dummyCart", true);
		c.seedbagDummy = Make ("seedbagDummy", true);
		c.CarriageCart = Make ("CarriageCart", false);
		c.sheep = Make ("sheep", false);
		c.goat = Make ("goat", false);
		c.seedbags = Make ("seedbags", false);
		c.lvlv9col = Make ("lvlv9col", false);
		level.SendMessage ("OnEnable");
		level.SendMessage ("Start");
		return level;
	}

	static GameObject Make (string name, bool on)
	{
		GameObject o = new GameObject (name);
		o.SetActive (on);
		return o;
	}

	static GameObject Control (string name)
	{
		GameObject o = new GameObject (name);
		o.AddComponent<Image> ().color = new Color (1, 1, 1, 1);
		return o;
	}

	/// <summary>Runs frames of 1/32 s for that long, sending Update to each active object.</summary>
	public static void Wait (float seconds)
	{
		for (int i = (int)Math.Round (seconds / Frame); i > 0; i--) {
			Time.deltaTime = Frame;
			foreach (GameObject o in GameObject.SceneObjects ())
				if (o.activeSelf)
					o.SendMessage ("Update");
		}
	}

	/// <summary>Runs one frame with the key held.</summary>
	public static void Key (KeyCode key)
	{
		Input.held.Add (key);
		Wait (Frame);
		Input.held.Clear ();
	}

	static string MenuState ()
	{
		Transform play = GameObject.Find ("Play").transform;
		return string.Format ("Buttons {0}, ExitScreen {1}, logo {2}\nPlay z {3:0.###}, Rateus z {4:0.###}, Play scale {5}\ntick {6}, audio paused {7}",
			GameObject.Find ("Buttons").transform.localPosition, GameObject.Find ("ExitScreen").transform.localPosition,
			GameObject.Find ("logo").transform.localPosition, play.eulerAngles.z, GameObject.Find ("Rateus").transform.eulerAngles.z,
			play.localScale, Mainmenu.tick, AudioListener.pause);
	}

	static string LevelState ()
	{
		GameObject[] scene = GameObject.SceneObjects ();
		GameObject player = scene.First (o => o.name == "Horse_Ride");
		tk2dScript c = scene.First (o => o.name == "tk2dCamera").GetComponent<tk2dScript> ();
		return string.Format ("timer {0}\non: {1}\nHorse_Ride {2}, rotation {3}, kinematic {4}\nTimeOverScreen {5}\ncontrols alpha {6}\naudio paused {7}, timeScale {8}",
			scene.First (o => o.name == "time").GetComponent<tk2dTextMesh> ().text, string.Join (" ", scene.Where (o => o.activeSelf).Select (o => o.name)),
			player.transform.localPosition, player.transform.eulerAngles, player.GetComponent<Rigidbody> ().isKinematic,
			scene.First (o => o.name == "TimeOverScreen").transform.localPosition,
			string.Join (" ", new[] { c.right, c.left, c.race, c.brake, c.steering }.Select (o => o.GetComponent<Image> ().color.a)),
			AudioListener.pause, Time.timeScale);
	}
}
