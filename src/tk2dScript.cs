using UnityEngine;

/// <summary>
/// Sits on the tk2dCamera and holds the five control buttons, each with an Image.
/// </summary>
public class tk2dScript : MonoBehaviour {

	public GameObject right,left,race,brake,steering;
}
