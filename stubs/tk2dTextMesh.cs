// A stand-in for 2D Toolkit's text mesh: it draws nothing, and its text holds what it shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
