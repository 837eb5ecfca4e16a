/*
 * Runs the main menu with Unity's immediate-mode GUI. Five booleans (start, select_car, Help,
 * About, quit) decide which screen OnGUI draws. Buttons and the Escape handling in Update set
 * these flags so that normally only one is true. The selection screen steps a static index through
 * meshrenders and shows only the chosen entry. Its Select button stores the choice in PlayerPrefs
 * and then calls LevelLoader.LoadLevel(1). The music toggle saves its state under the "music" key,
 * and Start reads that key to turn MusicPlay on or off.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject Select_Car;

	public bool start = false;

	public bool select_car = false;

	public bool Help = false;

	public bool About = false;

	public bool quit = false;

	public GUISkin skin;

	public Texture texture_menu;

	public Texture Game_text;

	public Texture help1;

	public Texture about1;

	public Texture yes;

	public Texture no;

	public Texture play;

	public Texture exit;

	public Texture MusicON;

	public Texture MusicOFF;

	public Texture Select;

	public Texture about;

	public Texture help;
	public Texture exit1;
	public Texture quit1;

	public GameObject MusicPlay;

	public float distanceCurrent = 1f;

	public float aboutY = 0f;

	public GameObject[] meshrenders;

	public static int count = 0;

	public float rotationSpeed;

	public static bool next;

	public static bool previous;

	public Texture Next;

	public Texture Previous;

	public static int Counter;

	public GUISkin guiSkin;

	private void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first launch the second check
		// matches and music plays.
		if (PlayerPrefs.GetInt ("music") == 1) {
			MusicPlay.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("music") == 0) {
			MusicPlay.SetActive (true);
		}
		aboutY = 0f;
		// count is static, so without this reset it would keep the index left from an earlier load
		// of this scene.
		count = 0;
		Select_Car.SetActive (false);
		start = true;
		About = false;
		Help = false;
		select_car = false;
		quit = false;
	}

	private void Update()
	{
		// Escape on the main screen opens the quit dialog, and on any other screen it goes back to
		// the main screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (start == true) {
				start = false;
				About = false;
				Help = false;
				select_car = false;
				quit = true;
			} else if (Help == true) {
				start = true;
				About = false;
				Help = false;
				select_car = false;
				quit = false;
			} else if (About == true) {
				start = true;
				About = false;
				Help = false;
				select_car = false;
				quit = false;
			} else if (select_car == true) {
				start = true;
				About = false;
				Help = false;
				select_car = false;
				quit = false;
			} else if (quit == true) {
				start = true;
				About = false;
				Help = false;
				select_car = false;
				quit = false;
			}
		}
	}

	private void OnGUI()
	{
		// OnGUI can run more than once per frame, and each branch redraws its whole screen from
		// the current flags every time.
		GUI.skin = skin;
		if (start == true) {
			Select_Car.SetActive (false);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texture_menu);
			// The bottom-row buttons are each a quarter of the screen wide. With integer division
			// on a 1080-pixel-high screen, their top edge is 1080 - 154 = 926.
			if (GUI.Button (new Rect (0, Screen.height - Screen.height / 7, Screen.width / 4, Screen.height / 2), play,guiSkin.customStyles[0]))
			{
				start = false;
				About = false;
				Help = false;
				select_car = true;
				quit = false;
			}
			if (GUI.Button (new Rect (Screen.width / 4, Screen.height - Screen.height / 7, Screen.width / 4, Screen.height/2),help,guiSkin.customStyles[0]))
			{
				start = false;
				select_car = false;
				About = false;
				Help = true;
				quit = false;
			}
			if (GUI.Button(new Rect(Screen.width / 2, Screen.height - Screen.height / 7, Screen.width / 4, Screen.height / 2), about, guiSkin.customStyles[0]))
			{
				start = false;
				About = true;
				Help = false;
				select_car = false;
				quit = false;
                // Besides switching to the About screen, this opens an external page.
                Application.OpenURL("https://play.google.com/store/search?q=draneren&c=apps&hl=en");
			}
			// A stored 1 means music is off, so the button shows MusicOFF. Pressing it turns music
			// back on and stores 0.
			if (PlayerPrefs.GetInt ("music") == 1)
			{
				if (GUI.Button(new Rect(Screen.width -150, Screen.height - Screen.height / 6.6f,  Screen.width / 10,  Screen.height / 8), MusicOFF,guiSkin.customStyles[0]))
				{
					MusicPlay.SetActive(true);
					PlayerPrefs.SetInt("music", 0);
				}
			}
			else if (PlayerPrefs.GetInt ("music") == 0)
			{
				if (GUI.Button(new Rect(Screen.width - 150, Screen.height - Screen.height / 6.6f,  Screen.width / 10,  Screen.height / 8), MusicON,guiSkin.customStyles[0]))
				{
					MusicPlay.SetActive(false);
					PlayerPrefs.SetInt("music", 1);
				}
			}
		} else if (select_car == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height / 4), Game_text);
			Select_Car.SetActive (true);

			// Moves the shared index forward and wraps to 0 past the last array entry. With three
			// entries, 2 goes to 0.
			if (GUI.Button (new Rect (Screen.width * 0.009f, Screen.width / 4, Screen.width / 6, Screen.width / 4), Next,guiSkin.customStyles[0])) {
				count++;
				if (count < 0 || count > meshrenders.Length - 1) {
					count = 0;
				}
				hideAllThenEnableOne ();
			}

			if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.width / 4, Screen.width / 6, Screen.width / 4), Previous,guiSkin.customStyles[0])) {
				count--;
				// Below zero the index wraps to 2, the highest index the Select branches below
				// handle.
				if (count < 0) {
					count = 2;
				}
				hideAllThenEnableOne ();
			}

			// Each index saves an "animal" value one higher than itself, so index 0 saves 1 and
			// index 2 saves 3.
			if (count == 0) {
				if (GUI.Button (new Rect (0, Screen.height - 80, Screen.width / 4, Screen.height / 2), Select,guiSkin.customStyles[0])) {
					PlayerPrefs.SetInt ("animal", 1);
					start = false;
					select_car = false;
					quit = false;
					Select_Car.SetActive (false);
					// The native activity indicator is started right before LevelLoader.LoadLevel
					// is called.
					StartLoadingIndicator ();
					LevelLoader.LoadLevel (1);
				}
			} else if (count == 1) {
				if (GUI.Button (new Rect (0, Screen.height - 80, Screen.width / 4, Screen.height / 2), Select,guiSkin.customStyles[0])) {
					PlayerPrefs.SetInt ("animal", 2);
					start = false;
					select_car = false;
					quit = false;
					Select_Car.SetActive (false);
					StartLoadingIndicator ();
					LevelLoader.LoadLevel (1);
				}
			} else if (count == 2) {
				if (GUI.Button (new Rect (0, Screen.height - 80, Screen.width / 4, Screen.height / 2), Select,guiSkin.customStyles[0])) {
					PlayerPrefs.SetInt ("animal", 3);
					start = false;
					select_car = false;
					quit = false;
					Select_Car.SetActive (false);
					StartLoadingIndicator ();
					LevelLoader.LoadLevel (1);
				}
			}

		} else if (Help == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), help1, ScaleMode.StretchToFill, true, 10f);
		} else if (About == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), about1, ScaleMode.StretchToFill, true, 10f);
		}

		else if (quit == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), quit1, ScaleMode.StretchToFill, true, 10f);
			GUI.Label (new Rect (Screen.width * 0.25f, Screen.width * 0.25f, Screen.width * 0.55f, Screen.width * 0.55f), exit1,guiSkin.customStyles[0]);
			// Yes ends the application. No clears select_car and quit and returns to the main
			// screen.
			if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.width * 0.4f, Screen.width * 0.2f, Screen.width * 0.15f), yes, guiSkin.customStyles [0])) {
				Application.Quit ();
			}
			if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.width * 0.4f, Screen.width * 0.2f, Screen.width * 0.15f), no, guiSkin.customStyles [0])) {
				start = true;
				select_car = false;
				quit = false;
			}
		}
	}

	private void StartLoadingIndicator()
	{
		// The style is set before StartActivityIndicator so the started indicator uses it.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
	}

	/// <summary>
	/// Deactivates every entry of meshrenders together with its children, then reactivates the
	/// entry at count, so only that entry is visible.
	/// </summary>
	public void hideAllThenEnableOne(){
		for (int i = 0; i <= meshrenders.Length - 1; i++) {
			meshrenders [i].SetActiveRecursively (false);
		}
		meshrenders [count].SetActiveRecursively (true);
	}
}
