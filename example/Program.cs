// Example: plays the Unity engine's part. Builds the menu scene in code, sends Start, then runs a frame
// a line of input (`tap X Y`, `escape` or empty) and reports what the menu shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept static so the tests can reach the built menu and camera after Build.
/// </summary>
public class Program
{
	public static MainMenu menu;

	public static Rotate camera;

	/// <summary>
	/// Sets an 800 by 480 screen and 0.2-second frames, builds the menu with only car1 active, then
	/// sends Start to the menu before the camera; calling it again replaces both objects.
	/// </summary>
	public static void Build()
	{
		Screen.width = 800;
		Screen.height = 480;
		Time.deltaTime = 0.2f;
		menu = new MainMenu ();
		// Each public Texture field gets a texture named after the field, so the screen report
		// reads as field names such as play or MusicON.
		foreach (var field in typeof (MainMenu).GetFields ().Where (f => f.FieldType == typeof (Texture))) {
			field.SetValue (menu, new Texture { name = field.Name });
		}
		menu.skin = menu.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle () } };
		menu.MusicPlay = new GameObject ();
		menu.Select_Car = new GameObject ();
		menu.meshrenders = new[] { new GameObject { name = "car1" }, new GameObject { name = "car2" }, new GameObject { name = "car3" } };
		menu.meshrenders [1].SetActive (false);
		menu.meshrenders [2].SetActive (false);
		camera = new Rotate ();
		camera.target = new Transform ();
		camera.transform.position = new Vector3 (0, 1, -3);
		menu.SendMessage ("Start");
		camera.SendMessage ("Start");
	}

	/// <summary>
	/// Clears the drawn list so it holds only this frame's textures, then runs Update on both
	/// objects before OnGUI, as the engine does.
	/// </summary>
	public static void Frame(Vector3? tap, KeyCode key)
	{
		Input.tap = tap;
		Input.keyDown = key;
		GUI.drawn.Clear ();
		menu.SendMessage ("Update");
		camera.SendMessage ("Update");
		menu.SendMessage ("OnGUI");
	}

	public static void Main()
	{
		Build ();
		string line;
		// Stops once the menu quits or loads a scene, or when input ends.
		while (!Application.quitAsked && SceneManager.loadedScene == null && (line = Console.ReadLine ()) != null) {
			var words = line.Split (' ');
			Frame (words [0] == "tap" ? new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0) : null, line == "escape" ? KeyCode.Escape : KeyCode.None);
			Console.WriteLine ($"screen: {string.Join (" ", GUI.drawn)} | music {(menu.MusicPlay.activeSelf ? "on" : "off")} | car {menu.meshrenders.First (car => car.activeSelf).name} | animal {PlayerPrefs.GetInt ("animal")} | url {Application.openedURL} | indicator {Handheld.indicator} | scene {SceneManager.loadedScene} | camera {camera.transform.position}");
		}
	}
}
