/*
 * Drives the menu through the example's Build and Frame calls and checks the screen, which is the
 * space-joined names of the textures drawn in one frame. Taps are in GUI coordinates on the 800 by
 * 480 screen. Each tap runs one frame with it and then one without, so the returned screen is
 * drawn after the tap has been handled. Start saves the music setting before Build so MainMenu's
 * Start reads it: 0 means music on and 1 off. Several tests reset the static values they assert,
 * because engine state and the PlayerPrefs file persist between tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Through the example's scene and frames; one class, as the engine's state is static.
public class MenuTests
{
	/// <summary>
	/// Background, the play, help and about buttons, and the music button showing ON.
	/// </summary>
	const string MainScreen = "texture_menu play help about MusicON";

	static MainMenu Start(int music)
	{
		PlayerPrefs.SetInt ("music", music);
		Program.Build ();
		return Program.menu;
	}

	static string Tap(float x, float y)
	{
		Program.Frame (new Vector3 (x, y, 0), KeyCode.None);
		return Frame ();
	}

	static string Frame(KeyCode key = KeyCode.None)
	{
		Program.Frame (null, key);
		return string.Join (" ", GUI.drawn);
	}

	[Fact]
	public void StartShowsMainScreenAndFollowsSavedMusic()
	{
		Assert.False (Start (1).MusicPlay.activeSelf);
		var menu = Start (0);
		Assert.True (menu.MusicPlay.activeSelf);
		Assert.False (menu.Select_Car.activeSelf);
		Assert.Equal (MainScreen, Frame ());
	}

	[Fact]
	public void MusicButtonTurnsMusicOffAndOnAndSavesIt()
	{
		var menu = Start (0);
		// The music button sits at (690, 440); turning music off saves 1.
		Assert.Equal ("texture_menu play help about MusicOFF", Tap (690, 440));
		Assert.False (menu.MusicPlay.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.Equal (MainScreen, Tap (690, 440));
		Assert.True (menu.MusicPlay.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
	}

	[Fact]
	public void PlayOpensCarSelectionWhereNextAndPreviousWrap()
	{
		var menu = Start (0);
		Assert.Equal ("Game_text Next Previous Select", Tap (100, 450));
		Assert.True (menu.Select_Car.activeSelf);
		// From car1, x 740 steps down and wraps to car3, while x 70 steps up and wraps from car3
		// back to car1.
		foreach (var (x, car) in new[] { (740, "car3"), (740, "car2"), (70, "car3"), (70, "car1") }) {
			Tap (x, 300);
			Assert.Equal (new[] { car }, menu.meshrenders.Where (c => c.activeSelf).Select (c => c.name));
		}
	}

	[Fact]
	public void SelectSavesShownCarAndLoadsLevelOne()
	{
		// Car n is reached by n - 1 taps at x 70; Select shares Play's spot at (100, 450) and
		// saves that 1-based number as animal.
		for (int car = 1; car <= 3; car++) {
			var menu = Start (0);
			PlayerPrefs.SetInt ("animal", 0);
			Handheld.indicator = null;
			SceneManager.loadedScene = null;
			Tap (100, 450);
			for (int i = 1; i < car; i++) {
				Tap (70, 300);
			}
			Tap (100, 450);
			Assert.Equal (car, PlayerPrefs.GetInt ("animal"));
			Assert.False (menu.Select_Car.activeSelf);
			Assert.Equal (AndroidActivityIndicatorStyle.InversedLarge, Handheld.indicator);
			Assert.Equal (1, SceneManager.loadedScene);
		}
	}

	[Fact]
	public void HelpAndAboutOpenTheirScreensAndAboutTheStorePage()
	{
		Start (0);
		Application.openedURL = null;
		Assert.Equal ("help1", Tap (300, 450));
		Assert.Null (Application.openedURL);
		Start (0);
		Assert.Equal ("about1", Tap (500, 450));
		Assert.Equal ("https://play.google.com/store/search?q=draneren&c=apps&hl=en", Application.openedURL);
	}

	[Fact]
	public void EscapeOpensQuitDialogFromMainScreenAndReturnsFromEveryOther()
	{
		Start (0);
		Assert.Equal ("quit1 exit1 yes no", Frame (KeyCode.Escape));
		Assert.Equal (MainScreen, Frame (KeyCode.Escape));
		foreach (var x in new[] { 100, 300, 500 }) {
			Tap (x, 450);
			Assert.Equal (MainScreen, Frame (KeyCode.Escape));
		}
	}

	[Fact]
	public void QuitDialogYesQuitsAndNoReturnsToMainScreen()
	{
		Start (0);
		Application.quitAsked = false;
		Frame (KeyCode.Escape);
		// No sits at (440, 380) and Yes at (280, 380).
		Assert.Equal (MainScreen, Tap (440, 380));
		Assert.False (Application.quitAsked);
		Frame (KeyCode.Escape);
		Tap (280, 380);
		Assert.True (Application.quitAsked);
	}

	[Fact]
	public void RotateFacesAndCirclesItsTarget()
	{
		Program.Build ();
		var camera = Program.camera.transform;
		var start = camera.position;
		for (int i = 0; i < 10; i++) {
			Frame ();
		}
		var toTarget = Program.camera.target.position - camera.position;
		// The target stays at the origin, so the length of start, about 3.16 for (0, 1, -3), is
		// the starting distance. After ten 0.2-second frames the camera must face the target, keep
		// that distance and have moved more than one unit.
		Assert.True ((toTarget.normalized - camera.forward).magnitude < 0.1f);
		Assert.Equal (start.magnitude, toTarget.magnitude, 0.1f);
		Assert.True ((camera.position - start).magnitude > 1);
	}
}
