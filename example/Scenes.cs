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
		Engine.Scenes ["MainMenu"] = MainMenu;
		Engine.Scenes ["ModeSelection"] = ModeSelection;
		Engine.Scenes ["LevelSelection"] = LevelSelection;
		Engine.Scenes ["Garage"] = Garage;
	}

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

	static Button Click (string name, GameObject parent, Action onClick)
	{
		Button button = Add<Button> (Go (name, parent));
		button.onClick.AddListener (onClick);
		return button;
	}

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
		Engine.Objects.Remove (go);
		return go;
	}

	// Sets a private [SerializeField] field, as the inspector does.
	static void Set (object target, string field, object value)
	{
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}

	static SoundController SoundMaster (bool gamePlay = false)
	{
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
			int number = i;
			GameObject level = levels.Levels [i] = Click ("Level" + (i + 1), null, () => levels.LevelBPressed (number)).gameObject;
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
		Go ("Loading", null, false);
		PlaneSelection garage = Add<PlaneSelection> (Go ("PlaneSelection"));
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

	// A UI object's transform is a RectTransform.
	static RectTransform Needle (string name, GameObject parent)
	{
		RectTransform needle = new GameObject (name).AddComponent<RectTransform> ();
		needle.parent = parent.transform;
		return needle;
	}
}
