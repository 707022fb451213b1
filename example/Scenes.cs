/*
 * Builds the game's scenes for the console. Register maps five scene names to builders in
 * Engine.Scenes, and Engine runs a builder when it loads that name, after dropping the last
 * scene's objects. Each builder makes objects through Go, At, Add, Click and Box, adds the game's
 * behaviours and fills their fields: public ones directly, private serialized ones through Set by
 * reflection. Buttons get controller methods as onClick listeners.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;

/// <summary>
/// The five scenes that the scripts load by name, built of just the objects the scripts reference and
/// wired as the inspector would. Names are object names, which the console's commands take.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// Must run before Engine.Start, which looks names up here; a name not registered is only
		// logged as missing.
		Engine.Scenes ["MainMenu"] = MainMenu;
		Engine.Scenes ["ModeSelection"] = ModeSelection;
		Engine.Scenes ["LevelSelection"] = LevelSelection;
		Engine.Scenes ["Garage"] = Garage;
		Engine.Scenes ["GamePlay"] = GamePlay;
	}

	/// <summary>
	/// A child is snapped to its parent's position by zeroing localPosition; an object built
	/// inactive gets no Start or Update from Engine until a script activates it.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive (active);
		return go;
	}

	static GameObject At (GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new() => go.AddComponent<T> ();

	static Text Label (string name, GameObject parent) => Add<Text> (Go (name, parent));

	/// <summary>
	/// Names repeat (Play, Home, Restart, OK, Buy); Engine.Click takes the first active object of
	/// that name with a Button, so which panels are active decides which listener runs.
	/// </summary>
	static Button Click (string name, GameObject parent, Action onClick)
	{
		Button button = Add<Button> (Go (name, parent));
		button.onClick.AddListener (onClick);
		return button;
	}

	/// <summary>
	/// The collider is a box of this size centred on the object; two boxes touch when the centre
	/// gap on every axis is under half their summed sizes.
	/// </summary>
	static GameObject Box (GameObject go, string tag, float x, float y, float z)
	{
		go.tag = tag;
		Add<Collider> (go).size = new Vector3 (x, y, z);
		return go;
	}

	// A prefab is an object kept out of the scene.
	static GameObject Prefab (string name)
	{
		var go = new GameObject (name);
		// The GameObject constructor registers the object with Engine.Objects, so removing it
		// keeps it out of frames, contacts and Find while Instantiate can still copy it.
		Engine.Objects.Remove (go);
		return go;
	}

	// Sets a private [SerializeField] field, as the inspector does.
	static void Set (object target, string field, object value)
	{
		// GetField finds only an instance field declared with this name on the target's own type;
		// a name that does not match gives null and the call throws while the scene builds.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}

	static SoundController SoundMaster (bool gamePlay = false)
	{
		// Each scene builds its own SoundMaster; the clips are empty objects carrying only a name.
		SoundController sound = Add<SoundController> (Go ("SoundMaster"));
		sound.ButtonAudioClip = new AudioClip { name = "click" };
		if (gamePlay) {
			sound.CollectAudioClip = new AudioClip { name = "collect" };
			sound.BlastAudioClip = new AudioClip { name = "blast" };
		}
		return sound;
	}

	static void MainMenu ()
	{
		SoundController sound = SoundMaster ();
		MMController menu = Add<MMController> (Go ("MMController"));
		menu.SoundMaster = sound;
		menu.Loading = Go ("Loading");
		Click ("Play", null, menu.Play);
		Click ("Garage", null, menu.Garage);
		Add<SineWaveMoveScript> (At (Go ("Title"), 0, 3, 0)).floatStrength = 0.5f;
		Add<Projectile> (At (Go ("Cloud"), -5, 0, 10));
		SignWave trail = Add<SignWave> (At (Go ("PlaneTrail"), 0, -2, 0));
		trail.ImagePrefab = Prefab ("TrailImage");
		trail.MaxImagesCount = 5;
		trail.ImageGenerationSpeed = 1;
		GameObjectActivator banner = Add<GameObjectActivator> (menu.gameObject);
		banner.GO = Go ("Banner", null, false);
		banner.Time = 1;
	}

	static void ModeSelection ()
	{
		SoundController sound = SoundMaster ();
		MSController modes = Add<MSController> (Go ("MSController"));
		modes.SoundMaster = sound;
		modes.Loading = Go ("Loading");
		// Each Selected object is a child of its mode button, so the array keeps the buttons'
		// Challenge, Free, Kids order.
		modes.modeSelImages = new [] {
			Go ("ChallengeSelected", Click ("Challenge", null, modes.ChallengeMode).gameObject),
			Go ("FreeSelected", Click ("Free", null, modes.FreeMode).gameObject),
			Go ("KidsSelected", Click ("Kids", null, modes.KidsMode).gameObject)
		};
		modes.NextB = Click ("Next", null, modes.NEXTClick).gameObject;
		modes.PlayB = Click ("Play", null, modes.PLAYClick).gameObject;
		Click ("Back", null, modes.BACKClick);
	}

	static void LevelSelection ()
	{
		SoundController sound = SoundMaster ();
		LSController levels = Add<LSController> (Go ("LSController"));
		levels.SoundMaster = sound;
		levels.Loading = Go ("Loading");
		levels.levelTxt = Add<Image> (Go ("LevelTitle"));
		levels.lockimage = Go ("Lock");
		levels.Levels = new GameObject [5];
		levels.LevelsAnimImages = new GameObject [5];
		for (int i = 0; i < 5; i++) {
			// A for loop shares one i across iterations, so capturing i itself would pass 5 to
			// every LevelBPressed.
			int number = i;
			GameObject level = levels.Levels [i] = Click ("Level" + (i + 1), null, () => levels.LevelBPressed (number)).gameObject;
			// Selected, Locked and Completed repeat under each of Level1 to Level5, whose labels
			// read "1" to "5".
			Go ("Selected", level);
			Label ("Label", level).text = (i + 1).ToString ();
			Go ("Locked", level);
			Go ("Completed", level);
			levels.LevelsAnimImages [i] = Go ("Level" + (i + 1) + "Anim");
		}
		levels.LockDialog = Go ("LockDialog");
		Click ("OK", levels.LockDialog, levels.OkUnlockDialog);
		Click ("Play", null, levels.PlayClick);
		Click ("Back", null, levels.BackClick);
	}

	static void Garage ()
	{
		SoundMaster ();
		// Unlike the other menus, this Loading object starts inactive and goes to no controller.
		Go ("Loading", null, false);
		PlaneSelection garage = Add<PlaneSelection> (Go ("PlaneSelection"));
		// Plane1 to Plane3 cost 0, 1000 and 2500; each gets a Lock child holding its Price label
		// and a Buy button.
		int[] prices = { 0, 1000, 2500 };
		var planes = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			planes [i] = Go ("Plane" + (i + 1));
			VehicleLockController vehicle = Add<VehicleLockController> (planes [i]);
			vehicle.prefix = "Plane";
			vehicle.id = i;
			vehicle.price = prices [i];
			vehicle.LockIcon = Go ("Lock" + (i + 1), planes [i]);
			vehicle.ItemPriceText = Label ("Price" + (i + 1), vehicle.LockIcon);
			Click ("Buy", vehicle.LockIcon, garage.purchasePlane);
		}
		Set (garage, "planes", planes);
		Set (garage, "nextButton", Click ("Next", null, garage.nextButtonPressed).gameObject);
		Set (garage, "prevButton", Click ("Prev", null, garage.prevButtonPressed).gameObject);
		// These panels start inactive, so their Yes, No and OK buttons cannot be clicked until a
		// script shows them.
		GameObject sure = Go ("AreYouSure", null, false);
		Click ("Yes", sure, garage.yesPressed);
		Click ("No", sure, garage.noPressed);
		Set (garage, "areYouSureScreen", sure);
		GameObject poor = Go ("NotEnoughCoins", null, false);
		Click ("OK", poor, garage.okPressed);
		Set (garage, "notEnoughCoinsScreen", poor);
		Set (garage, "blackOut", Go ("BlackOut", null, false));
		Set (garage, "coins", Label ("Coins", null));
		Click ("Back", null, garage.backButtonPressed);
		Click ("Play", null, garage.playButtonPressed);
	}

	static void GamePlay ()
	{
		GameController game = Add<GameController> (Go ("GameController"));
		SoundController sound = game.SoundMaster = SoundMaster (true);
		game.Loading = Go ("Loading");

		// The Player tag is what Engine.Fly looks for, so this is the object the fly command
		// moves.
		GameObject plane = game.plane = game.planeObj = At (Go ("Plane"), 0, 1, 0);
		plane.tag = "Player";
		game.planeController = Add<AeroplaneController> (plane);
		GameObject body = Go ("PlaneBody", plane);
		Add<Renderer> (body).materials = new [] { new Material { name = "a380_01" }, new Material { name = "glass" } };
		game.planeBody = new [] { body };
		game.textures = new [] { new Texture { name = "Plane1Texture" }, new Texture { name = "Plane2Texture" }, new Texture { name = "Plane3Texture" } };
		// The 4 by 1 by 4 body collider starts at (0, 1, 0): against the ground box centred at y =
		// -50 and 100 high the y reach is 50.5, so ground contact needs its centre below y = 0.5,
		// while Airport1's 300 by 40 by 300 box at the origin already holds it (reach 20.5, gap
		// 1).
		PlaneCollision collision = Add<PlaneCollision> (Box (Go ("BodyCollider", plane), "planeBodyCollider", 4, 1, 4));
		collision.planeController = game.planeController;
		collision.Controller = game;
		collision.ExplosionPrefab = Prefab ("Explosion");

		// The ground's top is y = 0; the airports stand where Level1 puts them, a start point at each.
		Box (At (Go ("Ground"), 0, -50, 0), "Ground", 100000, 100, 100000);
		var airports = new GameObject [3];
		var starts = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			// Airport1 stands at (0, 0, 0), Airport2 at (0, 0, 2000) and Airport3 at (2000, 0,
			// 2000); the tags count from Airport0 while the names count from Airport1.
			airports [i] = Box (At (Go ("Airport" + (i + 1)), i == 2 ? 2000 : 0, 0, i == 0 ? 0 : 2000), "Airport" + i, 300, 40, 300);
			starts [i] = Go ("PlanePos" + (i + 1), airports [i]);
			// Set after Go has zeroed it, so each start point sits one unit above its airport's
			// centre.
			starts [i].transform.localPosition = new Vector3 (0, 1, 0);
		}
		game.airport1 = airports [0];
		game.airport2 = airports [1];
		game.airport3 = airports [2];
		game.planePos1 = starts [0];
		game.planePos2 = starts [1];
		game.planePos3 = starts [2];

		// Level n puts airport 1 at x = 1000 (n - 1), the others a few thousand units on.
		GameObject mapCamera = game.MapCamera = Go ("MapCamera");
		Add<PlaneMapPointRotation> (Go ("MapPoint", mapCamera));
		GameObject[] mapPoints = { Go ("AirportPoint1", mapCamera), Go ("AirportPoint2", mapCamera), Go ("AirportPoint3", mapCamera) };
		game.LevelArr = new GameObject [5];
		for (int i = 0; i < 5; i++) {
			// For Level3 (i = 2), x = 2000 and d = 3000, giving start (2000, 1, 0) and airport
			// points (2000, 0, 0), (2000, 0, 3000) and (5000, 0, 3000).
			float x = 1000 * i, d = 2000 + 500 * i;
			GameObject level = game.LevelArr [i] = Go ("Level" + (i + 1), null, i == 0);
			LevelInfo info = Add<LevelInfo> (level);
			info.planeStartPosition = At (Go ("Start", level), x, 1, 0);
			info.PlaneObj = plane;
			info.AirportPositions = new [] { At (Go ("AirportPos1", level), x, 0, 0), At (Go ("AirportPos2", level), x, 0, d), At (Go ("AirportPos3", level), x + d, 0, d) };
			info.AirPorts = airports;
			info.MapPoints = mapPoints;
			info.SkyBoxMat = new Material { name = "Sky" + (i + 1) };
			// Fog is on for Level3 and Level5, connecting flights for Level2 and Level4; only
			// Level1 is active at build.
			info.isFog = i == 2 || i == 4;
			info.isConnectingFlight = i == 1 || i == 3;
		}
		game.LevelDetails = game.LevelArr [0].GetComponent<LevelInfo> ();

		GameObject takeOff = game.takeOffAnimaiton = Go ("TakeOff");
		TakeOffAnimation takeOffAnimation = Add<TakeOffAnimation> (takeOff);
		Animator takeOffPlane = Add<Animator> (Go ("TakeOffPlane", takeOff));
		// The take-off clip runs 8 seconds of scaled time with no end event, so it only advances
		// clipTime.
		takeOffPlane.length = 8;
		GameObject introCamera = Go ("IntroCamera", takeOff);
		Set (takeOffAnimation, "planeMove", takeOffPlane);
		Set (takeOffAnimation, "AnimCam", introCamera);
		Set (takeOffAnimation, "objectsToDisable", new [] { introCamera });
		Set (takeOffAnimation, "objectsToEnable", new [] { Go ("TakeOffCamera", takeOff, false) });
		Set (takeOffAnimation, "gpController", game);

		GameObject ui = game.UI = Go ("UI");
		game.distanceText = Label ("Distance", ui);
		game.AltitudeText = Label ("Altitude", ui);
		game.SpeedText = Label ("Speed", ui);
		game.SpeedNeedle = Needle ("SpeedNeedle", ui);
		game.NeedleSmall = Needle ("NeedleSmall", ui);
		game.NeedleLarge = Needle ("NeedleLarge", ui);
		Click ("Camera", ui, game.CameraButton);
		Click ("Pause", ui, game.Paused);
		game.PlaneController = Go ("PlaneController");
		game.ControlHandler = Add<ButtonHandler> (Go ("ControlHandler", game.PlaneController));
		game.BreakController = Add<ButtonHandler> (Go ("BreakController", game.PlaneController));
		game.PassengerCameraButton = Click ("PassengerCameraButton", null, game.PassengerCameraButtonClick).gameObject;
		game.gSpeedObject = Click ("GameSpeed", null, game.GameSpeed).gameObject;
		game.gSpeedImage = Add<Image> (game.gSpeedObject);
		// Skip carries two listeners, the game's and the take-off animation's, so one click
		// reaches both.
		Button skip = Click ("Skip", null, game.SkipButton);
		skip.onClick.AddListener (takeOffAnimation.skipButton);
		game.skip = skip.gameObject;

		// The sequences: a landing path's clip ends with Landed, a connecting departure's with ReadyAgain.
		GameObject Sequence (string name, string endEvent = null)
		{
			// With an end event, Engine sends it to this object's behaviours, PlaneRecever among
			// them, after 10 seconds of scaled time once a script activates the object; the clip
			// resets while inactive, so each activation plays it again.
			GameObject go = Go (name, null, false);
			if (endEvent != null) {
				Add<PlaneRecever> (go).Controller = game;
				Animator clip = Add<Animator> (go);
				clip.length = 10;
				clip.endEvent = endEvent;
			}
			return go;
		}
		game.stairBoarding = Sequence ("StairBoarding");
		game.stairBoardingPassengers = Sequence ("StairBoardingPassengers");
		game.stairDeparture = Sequence ("StairDeparture");
		game.stairLanded = Sequence ("StairLanded");
		game.stairLandedPassengers = Sequence ("StairLandedPassengers");
		game.stairDepartureConectingFlight = Sequence ("StairDepartureConectingFlight", "ReadyAgain");
		game.tunnelBoarding = Sequence ("TunnelBoarding");
		game.tunnelBoardingPassengers = Sequence ("TunnelBoardingPassengers");
		game.tunnelDeparture = Sequence ("TunnelDeparture");
		game.tunnelLanded = Sequence ("TunnelLanded");
		game.tunnelLandedPassengers = Sequence ("TunnelLandedPassengers");
		game.tunnelDepartureConectingFlight = Sequence ("TunnelDepartureConectingFlight", "ReadyAgain");
		game.moveToAirport1toTunnelL = Sequence ("MoveToAirport1", "Landed");
		game.moveToAirport2toTunnelL = Sequence ("MoveToAirport2", "Landed");
		game.moveToAirport3toTunnelL = Sequence ("MoveToAirport3", "Landed");
		// Only the two landed-passenger sequences get a LandingAnimation, both sharing the one
		// Skip button.
		foreach (GameObject passengers in new [] { game.stairLandedPassengers, game.tunnelLandedPassengers }) {
			LandingAnimation landing = Add<LandingAnimation> (passengers);
			Set (landing, "gpController", game);
			Set (landing, "skipButton", skip);
		}

		GameObject Objective (string name)
		{
			GameObject go = Go (name, null, false);
			// Each objective dialog points at its own object; only StartObjective gets a Hand
			// child.
			Add<ObjectvieDialogHandler> (go).Dialog = go;
			return go;
		}
		game.StartObjective = Objective ("StartObjective");
		game.StartObjective.GetComponent<ObjectvieDialogHandler> ().hand = Go ("Hand", game.StartObjective);
		game.StartFlightObjective = Objective ("StartFlightObjective");
		game.EndObjective = Objective ("EndObjective");
		game.ConectingFlightObjective = Objective ("ConectingFlightObjective");

		game.MainCamera = At (Go ("MainCamera"), 0, 6, -10);
		Add<Camera> (game.MainCamera);
		Add<SmoothFollow> (game.MainCamera);
		game.ControllerCamera = Go ("ControllerCamera");
		game.PassengerCamera = Go ("PassengerCamera");
		game.pCamera = Add<Camera> (Go ("PCamera", game.PassengerCamera));
		Add<Animation> (game.pCamera.gameObject);
		game.innerCamera = Add<Camera> (Go ("InnerCamera", game.PassengerCamera));
		Add<Animation> (game.innerCamera.gameObject);

		// PauseMenu, GameComplete and GameOver are all active at build and repeat the Home and
		// Restart names, so until scripts hide some, a click goes to the first active match in
		// Engine's object list.
		GameObject pause = game.pauseController = Go ("PauseMenu");
		Click ("Resume", pause, game.Resumed);
		Click ("Home", pause, game.Home);
		Click ("Restart", pause, game.Restart);
		GameObject complete = game.GCompleteController = Go ("GameComplete");
		Click ("Next", complete, game.Next);
		Click ("Home", complete, game.Home);
		GameObject over = game.GOverController = Go ("GameOver");
		Click ("Restart", over, game.Restart);
		Click ("Home", over, game.Home);

		// Rings 1 to 3 are 20-unit cubes at z = 500, 1000 and 1500, height 30; the body collider
		// touches one when its centre is within 12 in x and z and 10.5 in y of the ring's.
		for (int i = 1; i <= 3; i++)
			Add<RingCollision> (Box (At (Go ("Ring" + i), 0, 30, 500 * i), "Untagged", 20, 20, 20)).SoundMaster = sound;
	}

	// A UI object's transform is a RectTransform.
	static RectTransform Needle (string name, GameObject parent)
	{
		// Made without Go, so localPosition is not zeroed after parenting, and the parent is set
		// on the RectTransform itself.
		RectTransform needle = new GameObject (name).AddComponent<RectTransform> ();
		needle.parent = parent.transform;
		return needle;
	}
}
