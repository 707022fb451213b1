/*
 * Checks the main menu, the mode selection screen and the console front end. The scene tests begin
 * with Play.Start and follow button presses to scene changes, PlayerPrefs and log lines. The
 * console test feeds text to Program.Main through redirected standard input and reads its standard
 * output. It runs in a temporary working directory, so the prefs file it writes lands there.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayShowsLoadingThenOpensModeSelectionWithClickAndAd ()
	{
		Play.Start ("MainMenu");
		Assert.False (Play.Active ("Loading"));
		// Calls the listeners directly: Loading appears during the click, but the scene changes
		// only on the next Engine.Frame.
		Engine.Find ("Play").GetComponent<Button> ().onClick.Invoke ();
		Assert.True (Play.Active ("Loading"));
		Assert.Contains ("AudioSource.Play click", Play.Log.ToString ());
		Assert.Contains ("Ad shown: start button press", Play.Log.ToString ());
		Engine.Frame ();
		Assert.Equal ("ModeSelection", Engine.Scene);

		Play.Start ("MainMenu");
		Play.Click ("Garage");
		Assert.Equal ("Garage", Engine.Scene);
	}

	[Fact]
	public void ModeSelectionStoresTheChoiceAndShowsNextOnlyForChallenge ()
	{
		Play.Start ("ModeSelection");
		// The default -1 shows that opening the screen stores ModeNum 0, Challenge, which offers
		// Next instead of Play.
		Assert.Equal (0, PlayerPrefs.GetInt ("ModeNum", -1));
		Assert.True (Play.Active ("Next"));
		Assert.False (Play.Active ("Play"));

		Play.Click ("Free");
		Assert.Equal (1, PlayerPrefs.GetInt ("ModeNum"));
		Assert.True (Play.Active ("Play"));
		Assert.False (Play.Active ("Next"));
		Assert.Equal (new [] { false, true, false }, new [] { "ChallengeSelected", "FreeSelected", "KidsSelected" }.Select (Play.Active));

		Play.Click ("Kids");
		Assert.Equal (2, PlayerPrefs.GetInt ("ModeNum"));
		Assert.Equal (new [] { false, false, true }, new [] { "ChallengeSelected", "FreeSelected", "KidsSelected" }.Select (Play.Active));
		Play.Click ("Play");
		Assert.Equal ("GamePlay", Engine.Scene);

		// On reload the stored Kids choice is still shown as selected.
		Engine.Start ("ModeSelection");
		Assert.True (Play.Active ("KidsSelected"));
		Play.Click ("Challenge");
		Assert.True (Play.Active ("Next"));
		Play.Click ("Next");
		Assert.Equal ("LevelSelection", Engine.Scene);

		Engine.Start ("ModeSelection");
		Play.Click ("Back");
		Assert.Equal ("MainMenu", Engine.Scene);
	}

	[Fact]
	public void MenuEffectsMoveSpawnTheTrailAndShowTheBanner ()
	{
		Play.Start ("MainMenu");
		Vector3 title = Engine.Find ("Title").transform.position, cloud = Engine.Find ("Cloud").transform.position;
		// The banner comes between 0.9 and 1.1 s. After about 6 s the title has moved, the cloud
		// has risen over 25 units and PlaneTrail is gone, leaving three TrailImage copies under an
		// object with GameObject's default name.
		Engine.Wait (0.9f);
		Assert.False (Play.Active ("Banner"));
		Engine.Wait (0.2f);
		Assert.True (Play.Active ("Banner"));

		Engine.Wait (5);
		Assert.NotEqual (title.y, Engine.Find ("Title").transform.position.y);
		Assert.True (Engine.Find ("Cloud").transform.position.y > cloud.y + 25);
		Assert.NotEqual (cloud.x, Engine.Find ("Cloud").transform.position.x);
		Assert.Null (Engine.Find ("PlaneTrail"));
		GameObject[] copies = Engine.Objects.Where (o => o.name == "TrailImage(Clone)").ToArray ();
		Assert.Equal (3, copies.Length);
		Assert.All (copies, c => Assert.Equal ("New Game Object", c.transform.parent.gameObject.name));
	}

	[Fact]
	public void TheConsoleKeepsTheChoiceAcrossARestart ()
	{
		string home = Directory.GetCurrentDirectory ();
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
		try {
			// The first run stores ModeNum 2, and quit writes playerprefs.txt in the working
			// directory. The second run reads it back, so Kids is still selected. Fly with two
			// numbers instead of four prints the usage line.
			Console ("click Play\nclick Kids\nquit\n");
			Assert.Contains ("ModeNum=2", File.ReadAllLines ("playerprefs.txt"));
			string shown = Console ("click Play\nshow\nprefs\nfly 1 2\nbogus\n");
			Assert.Contains ("\nKids\n  KidsSelected\n", shown);
			Assert.Contains ("\nModeNum=2\n", shown);
			Assert.Contains ("usage: wait SECONDS, fly X Y Z SECONDS", shown);
			Assert.Contains ("unknown command bogus", shown);
		} finally {
			Directory.SetCurrentDirectory (home);
		}
	}

	/// <summary>
	/// Resets the engine, runs Program.Main with the given lines as its input and returns
	/// everything it printed.
	/// </summary>
	static string Console (string input)
	{
		Engine.Reset ();
		System.Console.SetIn (new StringReader (input));
		var output = new StringWriter ();
		System.Console.SetOut (output);
		Program.Main ();
		return output.ToString ();
	}
}
