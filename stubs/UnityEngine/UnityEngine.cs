// Stand-in for the Unity engine, which is not rebuilt here: only the UnityEngine members that the
// scripts call. Whoever plays the engine sets the frame's inputs and reads back what was done.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object { }

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GameObject : Object
	{
		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// Sets only this object; Unity's also sets every child.
		/// </summary>
		public void SetActiveRecursively (bool state) { activeSelf = state; }
	}

	public class MonoBehaviour : Object
	{
		public Transform transform { get; } = new Transform ();

		/// <summary>
		/// Only this object's own method is called, and a missing one throws; Unity calls it on
		/// every script of the game object and logs an error when none has it.
		/// </summary>
		public void SendMessage (string methodName)
		{
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right => new Vector3 (1, 0, 0);

		public static Vector3 up => new Vector3 (0, 1, 0);

		public float magnitude => (float)System.Math.Sqrt (x * x + y * y + z * z);

		/// <summary>
		/// A zero vector gives NaN parts here, whereas Unity returns the zero vector for very short
		/// vectors.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString () { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);

		public void LookAt (Transform target)
		{
			forward = (target.position - position).normalized;
		}

		public void Translate (Vector3 translation)
		{
			var right = Vector3.Cross (Vector3.up, forward).normalized;
			position = position + right * translation.x + Vector3.Cross (forward, right) * translation.y + forward * translation.z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public enum KeyCode { None, Escape = 27 }

	public enum ScaleMode { StretchToFill }

	public enum AndroidActivityIndicatorStyle { InversedLarge = 1 }

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Input
	{
		public static KeyCode keyDown;
		// This frame's tap in GUI coordinates, or null.
		public static Vector3? tap;

		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		// The names of the textures drawn: the screen.
		public static List<string> drawn = new ();

		static void Draw (Texture image)
		{
			if (image != null)
				drawn.Add (image.name);
		}

		public static void DrawTexture (Rect position, Texture image) { Draw (image); }

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Draw (image); }

		public static void Label (Rect position, Texture image, GUIStyle style) { Draw (image); }

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			Draw (image);
			return Input.tap is Vector3 point && position.Contains (point);
		}
	}

	// Ints kept by key, and kept between runs in a file in the working folder.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs = File.Exists (file) ? File.ReadAllLines (file).Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1])) : new ();

		public static int GetInt (string key)
		{
			prefs.TryGetValue (key, out int value);
			return value;
		}

		/// <summary>
		/// Unity keeps changes in memory until Save or quit; this stub rewrites the whole file on
		/// every call.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static string openedURL;
		public static bool quitAsked;

		public static void OpenURL (string url) { openedURL = url; }

		public static void Quit () { quitAsked = true; }
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;
		// The style of the started activity indicator.
		public static AndroidActivityIndicatorStyle? indicator;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { Handheld.style = style; }

		public static void StartActivityIndicator () { indicator = style; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static int? loadedScene;

		public static void LoadScene (int sceneBuildIndex) { loadedScene = sceneBuildIndex; }
	}
}
