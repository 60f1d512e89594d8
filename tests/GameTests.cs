/*
 * Tests that build the menu or a level through Host, run frames and keys on it, and check
 * positions, active objects, control alphas, the timer's text, and what was printed or asked of
 * Application. The constructor sends Console output to a fresh StringWriter and clears
 * Application.asked, so each test sees only its own prints and requests. Tests that depend on
 * static state set it first, so each assertion shows what the scripts changed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state (Mainmenu.tick, controller.stop_timer, AudioListener.pause, the scene).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets an empty writer.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// Host, Debug.Log and TsAdsManager all print through Console, so their lines end up here.
		Console.SetOut (output);
		// Cleared so that a check on asked passes only if this test's own call set it.
		Application.asked = null;
	}

	/// <summary>
	/// Reads SceneObjects, not Find, so it also works on inactive objects. First throws if the name
	/// is missing. The result is formatted to three decimals, as in "(0, -0.1, 0)".
	/// </summary>
	static string At (string name)
	{
		return GameObject.SceneObjects ().First (o => o.name == name).transform.localPosition.ToString ();
	}

	static string On (params string[] names)
	{
		return string.Join (" ", GameObject.SceneObjects ().Where (o => o.activeSelf && names.Contains (o.name)).Select (o => o.name));
	}

	/// <summary>
	/// Uses Find, so tk2dCamera must be active. An alpha of 1 prints as "1".
	/// </summary>
	static string Alphas ()
	{
		tk2dScript c = GameObject.Find ("tk2dCamera").GetComponent<tk2dScript> ();
		return string.Join (" ", new[] { c.right, c.left, c.race, c.brake, c.steering }.Select (o => o.GetComponent<Image> ().color.a));
	}

	[Fact]
	public void MenuOpensWithItsAnimations ()
	{
		// Set to the opposite values first, so the asserts below show that Start changed them.
		Mainmenu.tick = false;
		AudioListener.pause = true;
		Host.Menu ();
		Assert.True (Mainmenu.tick);
		Assert.False (AudioListener.pause);
		// 0.75 s rounds to 24 frames of 1/32 s.
		Host.Wait (0.75f);
		Assert.Equal (3, GameObject.Find ("Play").transform.eulerAngles.z);
		Assert.Equal (-3, GameObject.Find ("Rateus").transform.eulerAngles.z);
		Host.Wait (0.75f);
		Assert.Equal ("(1.05, 1.05, 1)", GameObject.Find ("Play").transform.localScale.ToString ());
		Assert.Equal ("(-4.81, 2.3, 0)", At ("logo"));
	}

	[Fact]
	public void BackKeyShowsTheExitConfirmation ()
	{
		Host.Menu ();
		Host.Key (KeyCode.Escape);
		// Two seconds is 64 frames, enough for the tweens to finish.
		Host.Wait (2);
		Assert.Equal ("(0, -4.78, 0)", At ("Buttons"));
		Assert.Equal ("(-0.99, 0.8, 0)", At ("ExitScreen"));
		Assert.False (Mainmenu.tick);
	}

	[Fact]
	public void ExitButtonShowsTheExitConfirmation ()
	{
		Host.Menu ().SendMessage ("exitBtn");
		Host.Wait (2);
		Assert.Equal ("(-13.42, -0.1, 0)", At ("Buttons"));
		Assert.Equal ("(-0.99, 0.8, 0)", At ("ExitScreen"));
		Assert.False (Mainmenu.tick);
	}

	[Fact]
	public void NoHidesTheExitConfirmation ()
	{
		GameObject menu = Host.Menu ();
		menu.SendMessage ("noBtn");
		Assert.True (Mainmenu.tick);
		Host.Key (KeyCode.Escape);
		Host.Wait (2);
		menu.SendMessage ("noBtn");
		Assert.True (Mainmenu.tick);
		Host.Wait (2);
		Assert.Equal ("(0, -0.1, 0)", At ("Buttons"));
		Assert.Equal ("(-0.99, 19.7, 0)", At ("ExitScreen"));
		menu.SendMessage ("exitBtn");
		Host.Wait (2);
		menu.SendMessage ("noBtn");
		Host.Wait (2);
		Assert.Equal ("(0, -0.1, 0)", At ("Buttons"));
	}

	[Fact]
	public void YesQuits ()
	{
		Host.Menu ().SendMessage ("yesbtn");
		Assert.Equal ("Quit", Application.asked);
	}

	[Fact]
	public void PlayLoadsTheLevelSelection ()
	{
		Host.Menu ().SendMessage ("playBtn");
		Assert.Equal ("LoadLevel 1_levelselection", Application.asked);
	}

	[Fact]
	public void RateUsAsksTheAdServices ()
	{
		Host.Menu ().SendMessage ("rateus");
		Assert.Contains ("TsAdsManager: RateUs", output.ToString ());
	}

	[Theory]
	[InlineData (1, "02:49", 31.44f, -57.4f, 336.38f, 177.8929f, "dummyCart seedbagDummy")]
	[InlineData (2, "03:49", 204.68f, -58.03f, 224.51f, -83.07529f, "seedbagDummy CarriageCart sheep")]
	[InlineData (3, "01:59", -57.3f, -58.03f, 465.6f, -103.3126f, "dummyCart seedbagDummy")]
	[InlineData (4, "02:59", 204.68f, -58.03f, 224.51f, -83.07529f, "seedbagDummy CarriageCart goat")]
	[InlineData (5, "01:49", -142.64f, -58.31f, 170.95f, 25.07458f, "dummyCart seedbagDummy CarriageCart")]
	[InlineData (6, "01:59", 114.1198f, -57.58f, 496.9506f, -130.5159f, "dummyCart CarriageCart seedbags")]
	[InlineData (7, "02:39", -147.13f, -58.21f, 510f, 127.7628f, "dummyCart seedbagDummy CarriageCart")]
	[InlineData (8, "03:54", 163.35f, -58.29f, 219.7f, -69.50967f, "dummyCart seedbagDummy CarriageCart")]
	[InlineData (9, "01:44", -118.94f, -58.29f, 505.88f, 168.3584f, "dummyCart seedbagDummy CarriageCart lvlv9col")]
	[InlineData (10, "02:09", -129.8f, -58.3f, 200.7f, 37.75578f, "dummyCart seedbagDummy CarriageCart")]
	[InlineData (11, "03:09", 99.5594f, -58.35f, 556.0685f, -88.59592f, "dummyCart seedbagDummy CarriageCart")]
	[InlineData (12, "03:39", 99.5594f, -58.35f, 556.0685f, -88.59592f, "dummyCart seedbagDummy CarriageCart lvlv9col")]
	public void LevelStartsAsItsNumberSays (int n, string afterOneSecond, float x, float y, float z, float rotation, string objects)
	{
		// Set to 5 so that the check for 0 below shows that starting the level reset it.
		GameManager.Instance.count = 5;
		AudioListener.pause = true;
		Host.Level (n);
		Assert.Equal ("level" + n, On (Enumerable.Range (1, 12).Select (i => "level" + i).ToArray ()));
		Transform player = GameObject.Find ("Horse_Ride").transform;
		Assert.Equal (new Vector3 (x, y, z), player.localPosition);
		Assert.Equal (new Vector3 (0, rotation, 0), player.eulerAngles);
		Assert.Equal (objects, On ("dummyCart", "seedbagDummy", "CarriageCart", "sheep", "goat", "seedbags", "lvlv9col"));
		Assert.Equal (0, GameManager.Instance.count);
		Assert.False (AudioListener.pause);
		Assert.Contains ("TsAdsManager: HideAdmob\nTsAdsManager: InitializeAdmobInterstitial", output.ToString ());
		Host.Wait (1);
		Assert.Equal (afterOneSecond, GameObject.Find ("time").GetComponent<tk2dTextMesh> ().text);
	}

	[Fact]
	public void LevelAboveTwelveThrowsOnEnable ()
	{
		// SendMessage invokes with DoNotWrapExceptions, so the exception arrives as itself rather
		// than wrapped in TargetInvocationException.
		Assert.Throws<IndexOutOfRangeException> (() => Host.Level (13));
	}

	[Fact]
	public void CountdownShowsMinutesAndSeconds ()
	{
		Host.Level (1);
		// The timer reads 02:49 after 1 s and 02:40 after 10 s. A further 100.5 s leaves 59.5 s,
		// which is expected to show as 00:59, with the seconds floored.
		Host.Wait (10);
		Assert.Equal ("02:40", GameObject.Find ("time").GetComponent<tk2dTextMesh> ().text);
		Host.Wait (100.5f);
		Assert.Equal ("00:59", GameObject.Find ("time").GetComponent<tk2dTextMesh> ().text);
	}

	[Fact]
	public void TimeOverOnceUnderOneSecondIsLeft ()
	{
		Host.Level (1);
		// 169 s is 5408 frames; one second is left, so nothing has switched off yet.
		Host.Wait (169);
		Assert.Equal ("time pauseBtn map playscreen", On ("map", "time", "pauseBtn", "playscreen"));
		Assert.Equal ("1 1 1 1 1", Alphas ());
		// One more frame takes the time under one second, which turns off the play objects and
		// controls and pauses audio.
		Host.Wait (Host.Frame);
		Assert.Equal ("", On ("map", "time", "pauseBtn", "playscreen"));
		Assert.Equal ("0 0 0 0 0", Alphas ());
		Assert.True (GameObject.Find ("Horse_Ride").GetComponent<Rigidbody> ().isKinematic);
		Assert.True (AudioListener.pause);
		// Gives the TimeOverScreen tween time to reach its end position.
		Host.Wait (1.5f);
		Assert.Equal ("(-0.1, 2.02, 0)", At ("TimeOverScreen"));
		GameObject.Find ("controller").SendMessage ("enableControls");
		Host.Wait (1);
		Assert.Equal ("1 1 1 1 1", Alphas ());
		// Checks that the video ad was asked for exactly once over the whole time-over path.
		Assert.Single (output.ToString ().Split ('\n'), l => l == "TsAdsManager: ShowUnityAd");
	}

	[Fact]
	public void BackKeyInALevelLoadsLevelOne ()
	{
		Host.Level (1);
		Host.Key (KeyCode.Escape);
		Assert.Equal ("LoadLevel 1", Application.asked);
	}

	[Fact]
	public void NextLevelRestoresTimeScaleAndLoadsLevelOne ()
	{
		// Set to 0 first so the check for 1 shows that onNextlevel restored it.
		Time.timeScale = 0;
		Host.Level (1).SendMessage ("onNextlevel");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("LoadLevel 1", Application.asked);
	}

	[Fact]
	public void ControlsOffAndOn ()
	{
		GameObject level = Host.Level (1);
		level.SendMessage ("disableControls");
		Assert.Equal ("0 0 0 0 0", Alphas ());
		level.SendMessage ("enableControls");
		Assert.Equal ("1 1 1 1 1", Alphas ());
	}
}
