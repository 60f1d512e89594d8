// A plain stand-in for the Unity engine, the host that loads the game's scripts; Unity is not rebuilt here.
// It holds only what src/ calls and what the host's part (example/ and tests/) needs to load a scene and
// drive it: nothing is drawn, simulated or loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public override string ToString ()
		{
			return string.Format ("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public enum KeyCode { Escape }

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles, localScale = new Vector3 (1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class GameObject
	{
		static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public string name;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		/// <summary>The host's part: empties the scene before it builds a new one.</summary>
		public static void NewScene ()
		{
			scene.Clear ();
		}

		/// <summary>The host's part: the scene's objects, in the order they were made.</summary>
		public static GameObject[] SceneObjects ()
		{
			return scene.ToArray ();
		}

		/// <summary>Finds only active objects, as Unity does.</summary>
		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>Calls the method of that name, private ones too, on each component of the object.</summary>
		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public static class Input
	{
		/// <summary>The host's part: the keys held down this frame.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	/// <summary>Loads and quits nothing: keeps and prints what was asked.</summary>
	public static class Application
	{
		public static string asked;

		public static void LoadLevel (string name)
		{
			Ask ("LoadLevel " + name);
		}

		public static void LoadLevel (int index)
		{
			Ask ("LoadLevel " + index);
		}

		public static void Quit ()
		{
			Ask ("Quit");
		}

		static void Ask (string what)
		{
			asked = what;
			Console.WriteLine ("Application: " + what);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color;
	}
}

namespace UnityEngine.SceneManagement {}
