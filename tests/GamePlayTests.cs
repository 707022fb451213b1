/*
 * Drives the GamePlay scene through Play and Engine and checks what it shows, logs and stores.
 * Each test begins with Play.Start, which resets the engine and sets the saved PlayerPrefs. It
 * then moves the plane with Engine.Fly, passes time with Engine.Wait and presses buttons with
 * Play.Click. Engine.Start reloads a scene without that reset, so saved values carry over, and the
 * tests use this to check what happens only once. Many waits bracket a change with times just
 * before and just after it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// Gives the world position; it throws on a missing object, since Find gives null there.
	/// </summary>
	static Vector3 Position (string name) => Engine.Find (name).transform.position;

	// Climbs above the airport at (x, z), then comes down into it at speed 2.
	static void Land (float x, float z)
	{
		Engine.Fly (new Vector3 (x, 25, z), 10);
		Engine.Fly (new Vector3 (x, 15, z), 5);
	}

	/// <summary>
	/// Neither ModeNum 1 nor 2 runs the take-off, so the UI is already up and Skip hidden without
	/// any click.
	/// </summary>
	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void FreeAndKidsModesStartInTheCockpit (int mode)
	{
		Play.Start ("GamePlay", ("ModeNum", mode));
		Assert.Null (Engine.Find ("TakeOff"));
		Assert.True (Play.Active ("UI"));
		Assert.True (Play.Active ("ControllerCamera"));
		Assert.False (Play.Active ("MainCamera"));
		Assert.False (Play.Active ("GameSpeed"));
		Assert.False (Play.Active ("Skip"));
		Assert.Equal ("0", Play.Text ("Distance"));
	}

	[Fact]
	public void ChallengeShowsTheStoredLevelPlacedByItsLevelInfoAndTheObjectiveOnce ()
	{
		// Both stored numbers count from zero: LevelNum 2 shows Level3 and SelectedPlane 2 gives
		// Plane3Texture, while the second body material keeps no texture.
		Play.Start ("GamePlay", ("LevelNum", 2), ("SelectedPlane", 2));
		Assert.True (Play.Active ("Level3"));
		Assert.False (Play.Active ("Level1"));
		Assert.Equal (new Vector3 (2000, 1, 0).ToString (), Position ("Plane").ToString ());
		Assert.Equal (new Vector3 (2000, 0, 3000).ToString (), Position ("Airport2").ToString ());
		Assert.False (Engine.Find ("Airport3").activeSelf);
		Assert.False (Engine.Find ("AirportPoint1").activeSelf);
		Assert.True (Engine.Find ("AirportPoint2").activeSelf);
		Assert.False (Engine.Find ("AirportPoint3").activeSelf);
		Assert.Equal ("Sky3", RenderSettings.skybox.name);
		Assert.True (RenderSettings.fog);
		Material[] materials = Engine.Find ("PlaneBody").GetComponent<Renderer> ().materials;
		Assert.Equal ("Plane3Texture", materials [0].mainTexture.name);
		Assert.Null (materials [1].mainTexture);

		// Nothing shows at 1.9 s and the hand is up at 2.1 s. By 8.1 s the hand has given way to
		// the objective, and by 12.1 s the objective is gone too.
		Engine.Wait (1.9f);
		Assert.False (Play.Active ("StartObjective"));
		Engine.Wait (0.2f);
		Assert.True (Play.Active ("Hand"));
		Engine.Wait (6);
		Assert.False (Play.Active ("Hand"));
		Assert.True (Play.Active ("StartObjective"));
		Engine.Wait (4);
		Assert.False (Play.Active ("StartObjective"));

		// Engine.Start skips Play.Start's reset, so the progress stored by the first run remains
		// and only the objective comes back, not the hand.
		Engine.Start ("GamePlay");
		Engine.Wait (2.1f);
		Assert.True (Play.Active ("StartObjective"));
		Assert.False (Play.Active ("Hand"));
	}

	[Fact]
	public void TakeOffRunsTheIntroAndTheAnimatorThenHandsOverControl ()
	{
		// With nothing saved the take-off runs: the intro camera holds until about 22 s, then the
		// animator flies the plane for roughly 8 s before TakeOff is removed.
		Play.Start ("GamePlay");
		Animator planeMove = Engine.Find ("TakeOffPlane").GetComponent<Animator> ();
		Engine.Wait (21.9f);
		Assert.False (planeMove.enabled);
		Assert.True (Play.Active ("IntroCamera"));
		Engine.Wait (0.2f);
		Assert.True (planeMove.enabled);
		Assert.False (Play.Active ("IntroCamera"));
		Assert.True (Play.Active ("TakeOffCamera"));
		Assert.False (Play.Active ("UI"));

		Engine.Wait (8);
		Assert.Null (Engine.Find ("TakeOff"));
		Assert.True (Play.Active ("UI"));
		Assert.True (Play.Active ("ControllerCamera"));
		Assert.True (Play.Active ("PassengerCamera"));
		Engine.Wait (0.5f);
		Assert.True (Play.Active ("StartFlightObjective"));

		// Skip ends the whole intro within the click, with no wait needed.
		Play.Start ("GamePlay");
		Play.Click ("Skip");
		Assert.Null (Engine.Find ("TakeOff"));
		Assert.True (Play.Active ("UI"));
		Assert.False (Play.Active ("Skip"));
	}

	[Fact]
	public void GaugesFollowThePlane ()
	{
		Play.Start ("GamePlay");
		Play.Click ("Skip");
		// The climb ends at height 26 after 5 s. The asserts expect the altitude text at ten times
		// the height and the speed text at eight times the forward speed.
		Engine.Fly (new Vector3 (0, 26, 500), 5);
		float speed = 500.625f / 5;
		Assert.Equal ("260.0", Play.Text ("Altitude"));
		Assert.Equal ((speed * 8).ToString ("0.0"), Play.Text ("Speed"));
		Assert.Equal ("1500", Play.Text ("Distance"));
		Assert.Equal (144, Engine.Find ("NeedleSmall").transform.localEulerAngles.z, 1);
		Assert.Equal (266.4, Engine.Find ("NeedleLarge").transform.localEulerAngles.z, 1);
		// Worked through: speed is about 100.125, so the speed text reads 801.0 and the needle
		// angle -1802.25 wraps by Mathf.Repeat into 357.75.
		Assert.Equal (Mathf.Repeat (-speed * 18, 360), Engine.Find ("SpeedNeedle").transform.localEulerAngles.z, 1);

		Engine.Fly (new Vector3 (0, 26, 1900), 5);
		Assert.Equal ("0", Play.Text ("Distance"));
	}

	[Fact]
	public void LandingSlowlyAtTheTargetCompletesTheLevelAndPaysOnce ()
	{
		// Play.Start resets the coins to 0, so the 1000 checked later is the whole reward, and
		// finishing the first level raises LockFrom from 1 to 2.
		Play.Start ("GamePlay", ("LockFrom", 1));
		Play.Click ("Skip");
		Land (0, 2000);
		// Land (0, 2000) reaches the first level's target; after landing the UI hides and Skip is
		// offered again.
		Assert.Contains ("Landed ......", Play.Log.ToString ());
		Assert.True (Play.Active ("MoveToAirport2"));
		Assert.False (Play.Active ("UI"));
		Assert.True (Play.Active ("Skip"));

		// The tunnel phase begins 12.5 s after landing and the completion screen 6 s after that.
		// The extra 10 s shows the reward and the ad stay single.
		Engine.Wait (12.5f);
		Assert.True (Play.Active ("EndObjective"));
		Assert.True (Play.Active ("TunnelLandedPassengers"));
		Assert.False (Play.Active ("MoveToAirport2"));
		Assert.False (Play.Active ("GameComplete"));
		Engine.Wait (6);
		Assert.True (Play.Active ("GameComplete"));
		Engine.Wait (10);
		Assert.Equal (2, PlayerPrefs.GetInt ("LockFrom"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, Play.Count ("Ad shown: game complete screen"));

		Play.Click ("Next");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNum"));
		Assert.True (Play.Active ("Level2"));
	}

	[Fact]
	public void FastOrBeforeTakeOffIsNoLanding ()
	{
		Play.Start ("GamePlay");
		Play.Click ("Skip");
		// These first moves stay at height 4 or below, under the 5 above which the
		// AeroplaneController stub sets isTakeOff. The last descent covers about 200 units in 10
		// s, some 20 per second, against the 2 of Land.
		Engine.Fly (new Vector3 (0, 4, 100), 10);
		Engine.Fly (new Vector3 (0, 1, 50), 10);
		Engine.Fly (new Vector3 (0, 25, 1900), 10);
		Engine.Fly (new Vector3 (0, 15, 2100), 10);
		Assert.DoesNotContain ("Landed", Play.Log.ToString ());
	}

	[Fact]
	public void SkipAdvancesTheLandingOnePhaseAtATime ()
	{
		// LevelNum 4 is the fifth level and LockFrom 5 is already past it, so completion leaves
		// LockFrom at 5 and Next keeps LevelNum 4.
		Play.Start ("GamePlay", ("LevelNum", 4), ("LockFrom", 5));
		Play.Click ("Skip");
		Land (4000, 4000);
		Engine.Wait (2);
		// Each Skip jumps one phase: the first from the move after landing to the tunnel, the
		// second to the completion screen, after which Skip hides.
		Play.Click ("Skip");
		Assert.True (Play.Active ("TunnelLandedPassengers"));
		Assert.False (Play.Active ("MoveToAirport2"));
		Play.Click ("Skip");
		Assert.True (Play.Active ("GameComplete"));
		Assert.False (Play.Active ("Skip"));
		Engine.Wait (16);
		Assert.Equal (5, PlayerPrefs.GetInt ("LockFrom"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalCoins"));

		Play.Click ("Next");
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelNum"));
		Assert.True (Play.Active ("Level5"));
	}

	[Fact]
	public void ConnectingFlightDepartsAgainFromTheSecondAirportThenCompletesAtTheThird ()
	{
		// The second level has a third airport, so landing at the second shows the
		// connecting-flight phase instead of completion. Control returns 12 s later with the plane
		// at PlanePos2.
		Play.Start ("GamePlay", ("LevelNum", 1), ("LockFrom", 2));
		Assert.True (Play.Active ("Airport3"));
		Play.Click ("Skip");
		Land (1000, 2500);
		Engine.Wait (12.5f);
		Assert.True (Play.Active ("ConectingFlightObjective"));
		Assert.True (Play.Active ("TunnelDepartureConectingFlight"));
		Assert.False (Play.Active ("UI"));
		Assert.False (Play.Active ("GameComplete"));

		Engine.Wait (12);
		Assert.False (Play.Active ("TunnelDepartureConectingFlight"));
		Assert.True (Play.Active ("UI"));
		Assert.Equal (Position ("PlanePos2").ToString (), Position ("Plane").ToString ());
		// The stub ButtonHandler's SetUpState call for Fire1 is logged when control returns, and
		// so appears in Play.Log.
		Assert.Contains ("ButtonHandler.SetUpState Fire1", Play.Log.ToString ());

		// The second leg ends at (3500, 2500); LockFrom rises from 2 to 3 and the reward is still
		// 1000 in all.
		Land (3500, 2500);
		Engine.Wait (20);
		Assert.True (Play.Active ("GameComplete"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LockFrom"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalCoins"));
	}

	[Fact]
	public void TouchingTheGroundCrashesOnceExceptInKidsMode ()
	{
		// Mode 1 has no take-off, so the plane reaches the ground at once; the second Fly keeps it
		// there to show the crash fires only once.
		Play.Start ("GamePlay", ("ModeNum", 1));
		Engine.Fly (new Vector3 (0, 0, 100), 2);
		Engine.Fly (new Vector3 (0, 0, 120), 0.5f);
		Assert.Equal (1, Play.Count ("AudioSource.Play blast"));
		Assert.Equal ("BodyCollider", Engine.Find ("Explosion(Clone)").transform.parent.gameObject.name);
		Assert.False (Play.Active ("GameOver"));
		Engine.Wait (1);
		Assert.True (Play.Active ("GameOver"));
		// Game over slows time to 0.0001 rather than 0, and Engine.Fly then refuses to move,
		// giving back a message instead.
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Equal (1, Play.Count ("Ad shown: game fail screen"));
		Assert.Equal ("time is stopped", Engine.Fly (new Vector3 (0, 30, 300), 5));
		Play.Click ("Restart");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Play.Active ("GameOver"));

		// Kids mode flies on at height 0.2 with no blast and no game-over screen, even 3 s later.
		Play.Start ("GamePlay", ("ModeNum", 2));
		Engine.Fly (new Vector3 (0, 0.2f, 100), 2);
		Engine.Wait (3);
		Assert.DoesNotContain ("blast", Play.Log.ToString ());
		Assert.False (Play.Active ("GameOver"));
	}

	[Fact]
	public void FlyingThroughARingCollectsItOnce ()
	{
		Play.Start ("GamePlay");
		Play.Click ("Skip");
		// Two legs reach z 700 at height 30: the first ring is taken and hidden, the second stays,
		// and only one collect sound plays.
		Engine.Fly (new Vector3 (0, 30, 300), 5);
		Engine.Fly (new Vector3 (0, 30, 700), 5);
		Assert.False (Play.Active ("Ring1"));
		Assert.True (Play.Active ("Ring2"));
		Assert.Equal (1, Play.Count ("AudioSource.Play collect"));
	}

	[Fact]
	public void InFlightButtonsChangeSpeedCamerasAndPause ()
	{
		Play.Start ("GamePlay");
		Play.Click ("Skip");
		Image speedImage = Engine.Find ("GameSpeed").GetComponent<Image> ();
		Assert.Equal ("gs2", speedImage.sprite.name);
		// Clicks step the speed through 1, 2, 3.5 and back to 1. The sprite names the next choice:
		// gs2 at 1, gs3 at 2, gs1 at 3.5.
		foreach ((float scale, string sprite) in new [] { (2f, "gs3"), (3.5f, "gs1"), (1f, "gs2"), (2f, "gs3") }) {
			Play.Click ("GameSpeed");
			Assert.Equal (scale, Time.timeScale);
			Assert.Equal (sprite, speedImage.sprite.name);
		}

		Animation passenger = Engine.Find ("PCamera").GetComponent<Animation> (), inner = Engine.Find ("InnerCamera").GetComponent<Animation> ();
		Play.Click ("PassengerCameraButton");
		Assert.Equal (("passengerCameraAnim", "InnerCameraAnimEnd"), (passenger.playing, inner.playing));
		Play.Click ("PassengerCameraButton");
		Assert.Equal (("passengerCameraEndAnim", "InnerCameraAnim"), (passenger.playing, inner.playing));
		// A third click opens the passenger view again; switching to the main camera then plays
		// its closing animations and hides the passenger button.
		Play.Click ("PassengerCameraButton");
		Play.Click ("Camera");
		Assert.Equal (("passengerCameraEndAnim", "InnerCameraAnim"), (passenger.playing, inner.playing));
		Assert.True (Play.Active ("MainCamera"));
		Assert.False (Play.Active ("ControllerCamera"));
		Assert.False (Play.Active ("PassengerCameraButton"));
		Play.Click ("Camera");
		Assert.False (Play.Active ("MainCamera"));
		Assert.True (Play.Active ("ControllerCamera"));
		Assert.True (Play.Active ("PassengerCameraButton"));

		Play.Click ("Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Active ("PauseMenu"));
		Assert.Contains ("Ad shown: game paused", Play.Log.ToString ());
		// Resume gives back 2, the speed left by the loop above, not 1.
		Play.Click ("Resume");
		Assert.Equal (2, Time.timeScale);
		Assert.False (Play.Active ("PauseMenu"));

		// Restart and Home both set time back to 1 after the pause has set it to 0.
		Play.Click ("Pause");
		Play.Click ("Restart");
		Assert.Equal ("GamePlay", Engine.Scene);
		Assert.Equal (1, Time.timeScale);
		Play.Click ("Skip");
		Play.Click ("Pause");
		Play.Click ("Home");
		Assert.Equal ("MainMenu", Engine.Scene);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("Ad shown: back to main menu screen", Play.Log.ToString ());
	}
}
