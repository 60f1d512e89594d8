using UnityEngine;

public class prefs1 {

	/// <summary>
	/// The level the player chose, which the level selection stores in PlayerPrefs. Nothing stored
	/// means level 1.
	/// </summary>
	public static int GetLevelNumberCURRENT()
	{
		return PlayerPrefs.GetInt ("LevelNumberCURRENT", 1);
	}
}
