/*
 * Runs one gameplay scene. It reads mode, level and plane livery from PlayerPrefs, then steps the
 * plane through boarding, departure, player-controlled flight, landing and arrival by switching
 * scene objects on and off. The phase flags record progress, and each phase hands over to the next
 * through a delayed Invoke, a public call from outside, or SkipButton, which jumps forward from
 * whichever flag is set. isFromStairs, picked in StartGameAnimation, decides between the stair and
 * tunnel objects for every later phase. LateUpdate refreshes the gauges each frame, and
 * GameCompleted saves unlock progress and coins.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using UnitySampleAssets.Utility;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;
using Holoville.HOTween;

public class GameController : MonoBehaviour
{
	public GameObject Loading;
	public GameObject takeOffAnimaiton;
	public GameObject[] planeBody;
	public Texture[] textures;
	/// <summary>
	/// Every later phase reads this to pick the stair or tunnel variant, so both object sets must
	/// be kept in step.
	/// </summary>
	private bool isFromStairs = false;

	public SoundController SoundMaster;
	/// <summary>
	/// Set on the first arrival of a connecting-flight level; ReadyforFlightControllShiftedtoUser
	/// checks it to take the connecting-departure branch instead of the normal one.
	/// </summary>
	private bool connectedFlightEnable;

	/// <summary>
	/// Selects the connecting start pose (planePos1 to 3), the landing sequence object and the
	/// airport measured by RefreshDistanceUI; only 1, 2 and 3 are handled, and any other value
	/// skips those branches.
	/// </summary>
	public int airportNo = 1;
	/// <summary>
	/// Set once the connecting leg has taken off, so the next DeparturePassengers ends the level
	/// instead of scheduling another flight.
	/// </summary>
	private bool noMoreFlights;

	public ButtonHandler ControlHandler;

	public GameObject stairDeparture;
	public GameObject stairBoarding;
	public GameObject stairBoardingPassengers;
	public GameObject stairLanded;
	public GameObject stairLandedPassengers;
	public GameObject stairDepartureConectingFlight;

	public GameObject tunnelDeparture;
	public GameObject tunnelBoarding;
	public GameObject tunnelBoardingPassengers;
	public GameObject tunnelLanded;
	public GameObject tunnelLandedPassengers;
	public GameObject tunnelDepartureConectingFlight;

	public GameObject PlaneController;

	public GameObject moveToAirport1toTunnelL;
	public GameObject moveToAirport2toTunnelL;
	public GameObject moveToAirport3toTunnelL;
	public GameObject airport1;
	public GameObject airport2;
	public GameObject airport3;
	public GameObject plane;
	public GameObject planeObj;
	public GameObject planePos1;
	public GameObject planePos2;
	public GameObject planePos3;

	public Text distanceText;

	public GameObject UI;

	public GameObject skip;

	public Text AltitudeText;
	public Text SpeedText;
	public AeroplaneController planeController;
	public RectTransform SpeedNeedle;
	public RectTransform NeedleSmall;
	public RectTransform NeedleLarge;
	public Image gSpeedImage;
	public GameObject gSpeedObject;
	/// <summary>
	/// Current Time.timeScale choice; GameSpeed cycles it through 1, 2 and 3.5, and Resumed and
	/// CameraButton reapply it.
	/// </summary>
	private float gSpeed = 1;

	/// <summary>
	/// Altitude at which the small needle turns a full 360 degrees; the large needle uses
	/// MaxAltitudeLargeNeedle the same way, and the speed needle sweeps 180 degrees at
	/// MaxSpeedNeedle.
	/// </summary>
	public float MaxAltitudeSmallNeedle = 10;
	public float MaxAltitudeLargeNeedle = 100;
	public float MaxSpeedNeedle = 10;

	/// <summary>
	/// Phase flags, checked by SkipButton from boarding to arrival; the phase methods advance the
	/// game by clearing one flag and setting another.
	/// </summary>
	private bool isBoarding;
	private bool isBoardingPassengers;
	private bool isDeparture;
	private bool isLanding;
	private bool isLandingPassengers;

	private bool isControllerCamera = false;
	public GameObject MainCamera;
	public GameObject ControllerCamera;

	public GameObject PassengerCamera;
	public GameObject PassengerCameraButton;
	public Camera pCamera;
	public Camera innerCamera;
	private bool isPassengerCamera;

	public GameObject MapCamera;

	/// <summary>
	/// Values set in the Inspector are overwritten by DefaultInitializationValues from the ModeNum
	/// preference, so at most one of these is true during play.
	/// </summary>
	public bool challengeMode;
	public bool freeMode;
	public bool kidsMode;

	public GameObject pauseController;
	public GameObject GCompleteController;
	public GameObject GOverController;

	/// <summary>
	/// Filled by initLevels, which runs in challenge mode only; ReadyforFlightControllShiftedtoUser
	/// reads it, so it must be set before that call.
	/// </summary>
	public LevelInfo LevelDetails;

	public GameObject[] LevelArr;

	public GameObject StartObjective;
	public GameObject StartFlightObjective;
	public GameObject EndObjective;
	public GameObject ConectingFlightObjective;

	public ButtonHandler BreakController;

	// Use this for initialization
	void Start ()
	{
		Loading.SetActive (false);

		// Must run before the mode branches below, because it clears all three flags and sets only
		// the one chosen by PlayerPrefs.
		DefaultInitializationValues ();

		if (challengeMode == true) {
			initChallengeMode ();
		}

		if (freeMode == true) {
			initFreeMode ();
		}

		if (kidsMode == true) {
			initKidsMode ();
		}
	}

	private void DefaultInitializationValues ()
	{
		challengeMode = false;
		freeMode = false;
		kidsMode = false;

		// A missing ModeNum key reads as 0, so challenge mode is the default; values other than 0,
		// 1 or 2 set no mode, and Start then runs no mode setup.
		int modeNum = PlayerPrefs.GetInt ("ModeNum");

		if (modeNum == 0) {
			Debug.Log ("challengeMode");
			challengeMode = true;
		} else if (modeNum == 1) {
			Debug.Log ("freeMode");
			freeMode = true;
		} else if (modeNum == 2) {
			Debug.Log ("kidsMode");
			kidsMode = true;
		}

		distanceText.text = "0";
		SpeedText.text = "0";
		AltitudeText.text = "0";

		// The livery index must lie within textures; each material whose name contains the a380_01
		// marker on every planeBody renderer receives that texture.
		int planeNo = PlayerPrefs.GetInt ("SelectedPlane", 0);

		for (int i = 0; i < planeBody.Length; i++) {
			foreach (Material material in planeBody[i].GetComponent<Renderer> ().materials) {
				if (material.name.Contains ("a380_01")) {
					material.mainTexture = textures [planeNo];
				
				}
			}

		}



		// Start at normal speed; gs2 is also the sprite GameSpeed shows when it cycles back to
		// speed 1.
		gSpeed = 1;
		Time.timeScale = gSpeed;
		gSpeedImage.sprite = Resources.Load ("UI/x2/gs2", typeof(Sprite)) as Sprite;

		// Everything past the opening scene starts hidden; each mode or phase switches on only
		// what it needs.
		PlaneController.SetActive (false);
		//Stair from Tunnel Configurations - START
		stairBoarding.SetActive (false);
		stairBoardingPassengers.SetActive (false);
		stairDeparture.SetActive (false);
		stairLanded.SetActive (false);
		stairLandedPassengers.SetActive (false);

		tunnelDeparture.SetActive (false);
		tunnelBoarding.SetActive (false);
		tunnelLanded.SetActive (false);
		tunnelLandedPassengers.SetActive (false);
		tunnelBoardingPassengers.SetActive (false);


		//Landing
		moveToAirport1toTunnelL.SetActive (false);
		moveToAirport2toTunnelL.SetActive (false);
		moveToAirport3toTunnelL.SetActive (false);
		//Stair from Tunnel Configurations - END

		UI.SetActive (false);
		skip.SetActive (true);

		isControllerCamera = false;
		ControllerCamera.SetActive (false);

		PassengerCameraButton.SetActive (false);
		PassengerCamera.SetActive (false);

		MapCamera.SetActive (false);
		pauseController.SetActive (false);
		GCompleteController.SetActive (false);
		GOverController.SetActive (false);

	
	}

	private void initChallengeMode ()
	{
		// levelNo picks which LevelArr entry is active, and LockFrom is the unlock counter that
		// GameCompleted raises.
		GameConstants.levelNo = PlayerPrefs.GetInt ("LevelNum");
		GameConstants.LockFrom = PlayerPrefs.GetInt ("LockFrom");
		Debug.Log ("G GameConstants.levelNo " + GameConstants.levelNo + " G GameConstants.LockFrom " + GameConstants.LockFrom);


		initLevels ();

		StartObjective.SetActive (false);
		StartFlightObjective.SetActive (false);
		EndObjective.SetActive (false);
		ConectingFlightObjective.SetActive (false);

		// Invoke runs on scaled time; SkipButton cancels it if pressed first.
		Invoke ("StartObjectiveDialog", 2.0f);
	}


	private void StartObjectiveDialog ()
	{
		StartObjective.SetActive (true);
	}

	private void StartFlightObjectiveDialog ()
	{
		StartFlightObjective.SetActive (true);
	}

	private void EndObjectiveDialog ()
	{
		EndObjective.SetActive (true);
	}

	private void ConectingFlightObjectiveDialog ()
	{
		ConectingFlightObjective.SetActive (true);
	}

	private void initLevels ()
	{

		// Exactly the entry at levelNo stays active; if levelNo is outside LevelArr, all entries
		// are hidden and LevelDetails keeps its serialized value.
		for (int i = 0; i < LevelArr.Length; i++) {
			if (i == GameConstants.levelNo) {
				LevelArr [i].SetActive (true);
				LevelDetails = LevelArr [i].GetComponent<LevelInfo> ();
			} else {
				LevelArr [i].SetActive (false);
			}
		}

	}

	private void initFreeMode ()
	{
		// Free mode skips the boarding phases: takeOffAnimaiton is destroyed and the player gets
		// the controller camera, HUD, map and passenger camera at once, with the game-speed button
		// hidden.
		Destroy (takeOffAnimaiton);

		UI.SetActive (true);
		skip.SetActive (false);

		PlaneController.SetActive (true);

		MapCamera.SetActive (true);

		isControllerCamera = true;
		MainCamera.SetActive (false);
		ControllerCamera.SetActive (true);
		gSpeedObject.SetActive (false);
		PassengerCameraButton.SetActive (true);
		PassengerCamera.SetActive (true);

	}

	private void initKidsMode ()
	{
		// Set up exactly like initFreeMode; the two modes only differ later, in what Landing and
		// DeparturePassengers log.
		Destroy (takeOffAnimaiton);

		UI.SetActive (true);
		skip.SetActive (false);

		PlaneController.SetActive (true);

		MapCamera.SetActive (true);

		isControllerCamera = true;
		MainCamera.SetActive (false);
		ControllerCamera.SetActive (true);
		gSpeedObject.SetActive (false);
		PassengerCameraButton.SetActive (true);
		PassengerCamera.SetActive (true);

	}




	private void StartGameAnimation ()
	{
		isBoarding = true;

		// With int bounds the upper one is excluded, so rand is 0 to 3 and stairs and tunnel each
		// come up half the time.
		int rand = UnityEngine.Random.Range (0, 4);

		if (rand == 0 || rand == 1) {
			isFromStairs = true;
			stairBoarding.SetActive (true);
		} else {
			isFromStairs = false;
			tunnelBoarding.SetActive (true);
		}
					
	}

	public void StartBoardingPassengers ()
	{
		isBoarding = false;
		isBoardingPassengers = true;
		if (isFromStairs == true) {
			stairBoarding.SetActive (false);
			stairBoardingPassengers.SetActive (true);
		} else {
			tunnelBoarding.SetActive (false);
			tunnelBoardingPassengers.SetActive (true);
		}
		// Boarding lasts 20 seconds of scaled time, so at gSpeed 2 it takes 10 real seconds;
		// SkipButton cancels this timer when it calls BoardingEnd itself.
		Invoke ("BoardingEnd", 20);

	}

	private void BoardingEnd ()
	{
		isBoardingPassengers = false;
		isDeparture = true;
		if (isFromStairs == true) {
			stairBoardingPassengers.SetActive (false);
			stairDeparture.SetActive (true);
		} else {
			tunnelBoardingPassengers.SetActive (false);
			tunnelDeparture.SetActive (true);
		}
	}

	public void ReadyforFlightControllShiftedtoUser ()
	{

		isDeparture = false;
		Invoke ("StartFlightObjectiveDialog", 0.5f);

		//Connected Areoport from List

		if (LevelDetails.isConnectingFlight == true && connectedFlightEnable == true) {

			if (LevelDetails.isConnectingFlight == true) {
				LevelDetails.AirPorts [2].SetActive (true);
				BreakController.SetUpState ("Fire1");
			} else {
				LevelDetails.AirPorts [2].SetActive (false);
			}
		
		
			if (isFromStairs == true) {
				stairDepartureConectingFlight.SetActive (false);
			} else {
				tunnelDepartureConectingFlight.SetActive (false);
			}

			Debug.Log ("airportNo " + airportNo);

			if (airportNo == 1) {
				planeObj.transform.position = planePos1.transform.position;
				planeObj.transform.rotation = planePos1.transform.rotation;
			}

			if (airportNo == 2) {
				planeObj.transform.position = planePos2.transform.position;
				planeObj.transform.rotation = planePos2.transform.rotation;
			}

			if (airportNo == 3) {
				planeObj.transform.position = planePos3.transform.position;
				planeObj.transform.rotation = planePos3.transform.rotation;
			}


			noMoreFlights = true;
		} else {
			//Connected Areoport Else Case
			if (isFromStairs == true) {
				stairDeparture.SetActive (false);
			} else {
				tunnelDeparture.SetActive (false);
			}
		}

		// From here the player flies: HUD, controller and map come on, and the controller camera
		// replaces the main camera.
		UI.SetActive (true);
		skip.SetActive (false);

		PlaneController.SetActive (true);

		MapCamera.SetActive (true);

		isControllerCamera = true;
		MainCamera.SetActive (false);
		ControllerCamera.SetActive (true);
		gSpeedObject.SetActive (true);
		PassengerCameraButton.SetActive (true);
		PassengerCamera.SetActive (true);

	}

	public void Landing ()
	{
		// Only challenge mode plays a landing sequence; in free and kids modes the call just logs.
		if (challengeMode == true) {
			Invoke ("GoforLand", 1.5f);
		} else if (freeMode == true) {
			Debug.Log ("Free Mode ..........");

		} else {
			Debug.Log ("Kids Mode ..........");
		}
	}

	private void FlightAgain ()
	{
		// Prepares the connecting leg. The connecting-departure scene for this run's stair or
		// tunnel choice replaces the landing sequence, and flight controls stay off until
		// ReadyforFlightControllShiftedtoUser runs again.
		isDeparture = true;

		if (isFromStairs == true) {
			stairDepartureConectingFlight.SetActive (true);
		} else {
			tunnelDepartureConectingFlight.SetActive (true);
		}
	
		if (airportNo == 1) {
			moveToAirport1toTunnelL.SetActive (false);
		} else if (airportNo == 2) {
			moveToAirport2toTunnelL.SetActive (false);
		} else if (airportNo == 3) {
			moveToAirport3toTunnelL.SetActive (false);
		}

		UI.SetActive (false);

		PlaneController.SetActive (false);

		MapCamera.SetActive (false);

		isControllerCamera = false;
		MainCamera.SetActive (false);
		ControllerCamera.SetActive (false);


		PassengerCameraButton.SetActive (false);
		PassengerCamera.SetActive (false);
		skip.SetActive (true);
		gSpeedObject.SetActive (true);
	}

	private void GoforLand ()
	{

		Debug.Log ("Challenge Mode ..........");

		PassengerCameraButton.SetActive (false);
		PlaneController.SetActive (false);
		UI.SetActive (false);
		skip.SetActive (true);

		isLanding = true;

		MapCamera.SetActive (false);

		// The landing sequence chosen by airportNo takes over from the player.
		if (airportNo == 1) {
			moveToAirport1toTunnelL.SetActive (true);
		} else if (airportNo == 2) {
			moveToAirport2toTunnelL.SetActive (true);
		} else if (airportNo == 3) {
			moveToAirport3toTunnelL.SetActive (true);
		}
	}


	//Landing Animation
	public void DeparturePassengers ()
	{

		if (challengeMode == true) {
		
			//Connecting FLight
			if (LevelDetails.isConnectingFlight == true && noMoreFlights == false) {
				connectedFlightEnable = true;
			
				Invoke ("FlightAgain", 1.5f);
				Invoke ("ConectingFlightObjectiveDialog", 0.5f);

			} else {

				Invoke ("EndObjectiveDialog", 0.5f);

				isLanding = false;
				isLandingPassengers = true;
			
				moveToAirport1toTunnelL.SetActive (false);
				moveToAirport2toTunnelL.SetActive (false);
				moveToAirport3toTunnelL.SetActive (false);
			
				if (isFromStairs == true) {
					stairLandedPassengers.SetActive (true);
				} else {
					tunnelLandedPassengers.SetActive (true);
				}	

				Invoke ("GameCompleted", 15);
			}
			//Connecting FLight


		} else if (freeMode == true) {

			Debug.Log ("Free Mode ..........");
		} else {

			Debug.Log ("Kids Mode ..........");
		}
			

	}

	/// <summary>
	/// Can be reached from the 15 s invoke, from SkipButton, or from LandingAnimation. Each call
	/// unlocks one more level and adds 1000 coins; it cancels the pending 15 s invoke, so the
	/// landing's own completion does not pay a second time.
	/// </summary>
	public void GameCompleted ()
	{
		CancelInvoke ("GameCompleted");
		Time.timeScale = 1;

		isLandingPassengers = false;

		// Example: LockFrom 5 stays 5 after the cap, so replaying the last level still pays 1000
		// coins but unlocks nothing new.
		GameConstants.LockFrom++;
		if (GameConstants.LockFrom > 5) {
			GameConstants.LockFrom = 5;
		}

		PlayerPrefs.SetInt ("LockFrom", GameConstants.LockFrom);

		int TotalCoins = PlayerPrefs.GetInt ("TotalCoins");
		TotalCoins = TotalCoins + 1000;
		PlayerPrefs.SetInt ("TotalCoins", TotalCoins);

		GCompleteController.SetActive (true);
		Debug.Log ("Game Completed ...... ??? GameConstants.LockFrom " + GameConstants.LockFrom);

		AdInitializer.ShowGameCompleteScreenAdd ();
	}

	public void GameOver ()
	{
		Debug.Log ("Game Over ...... ");

		GOverController.SetActive (true);
		// A tiny non-zero scale all but freezes play; Resumed, Home, Restart and Next set it back.
		Time.timeScale = 0.0001f;

		AdInitializer.ShowGameFaillScreenAdd ();
	}

	private void RefreshAltitudeUI ()
	{
		float altitude = planeController.Altitude;

		// Example: altitude 5 with MaxAltitudeSmallNeedle 10 gives 180 degrees, the large needle
		// at 100 gives 18, and the text reads 50.0. The angles are negated so the needles turn
		// clockwise.
		float val = (altitude / MaxAltitudeSmallNeedle) * 360;
		NeedleSmall.localEulerAngles = new Vector3 (0f, 0f, val * (-1));

		val = (altitude / MaxAltitudeLargeNeedle) * 360;
		NeedleLarge.localEulerAngles = new Vector3 (0f, 0f, val * (-1));

		altitude = altitude * 10;

		AltitudeText.text = altitude.ToString ("0.0");
	}

	private void RefreshSpeedUI ()
	{
		
		float Speed = planeController.ForwardSpeed;

		// Example: ForwardSpeed 5 with MaxSpeedNeedle 10 turns the needle 90 degrees, and the text
		// shows 40.0.
		float val = (Speed / MaxSpeedNeedle) * 180;
		SpeedNeedle.localEulerAngles = new Vector3 (0f, 0f, val * (-1));

		float dispSpeed = Speed * 8;

		SpeedText.text = dispSpeed.ToString ("0.0");
	}

	private void RefreshDistanceUI ()
	{

		// In challenge mode the target is the next airport in the cycle 1 to 2, 2 to 3, 3 to 1,
		// and within 150 units the readout shows 0. Other modes always measure to airport1 with a
		// 369-unit threshold. Example: 149.6 shows 0 and 1234.4 shows 1234.
		if (challengeMode == true) {
			if (airportNo == 1) {
				float distance = Vector3.Distance (airport2.transform.position, plane.transform.position);
				float safeDistance = 150;
				if (distance < safeDistance) {
					distanceText.text = "0";
				} else {
					distanceText.text = distance.ToString ("0");
				}
			
			}

			if (airportNo == 2) {
				float distance = Vector3.Distance (airport3.transform.position, plane.transform.position);
				float safeDistance = 150;
				if (distance < safeDistance) {
					distanceText.text = "0";
				} else {
					distanceText.text = distance.ToString ("0");
				}

			}

			if (airportNo == 3) {
				float distance = Vector3.Distance (airport1.transform.position, plane.transform.position);
				float safeDistance = 150;
				if (distance < safeDistance) {
					distanceText.text = "0";
				} else {
					distanceText.text = distance.ToString ("0");
				}

			}
		
		} else {
			float distance = Vector3.Distance (airport1.transform.position, plane.transform.position);
			float safeDistance = 369;
			if (distance < safeDistance) {
				distanceText.text = "0";
			} else {
				distanceText.text = distance.ToString ("0");
			}
		}

	}

	void LateUpdate ()
	{
		// LateUpdate runs after every Update this frame, so the gauges show the plane's latest
		// state.
		RefreshDistanceUI ();
		RefreshAltitudeUI ();
		RefreshSpeedUI ();


	}

	public void SkipButton ()
	{

		// Any objective dialog that is still pending or showing is cleared before the game
		// advances.
		CancelInvoke ("StartObjectiveDialog");
		CancelInvoke ("StartFlightObjectiveDialog");
		CancelInvoke ("EndObjectiveDialog");
		CancelInvoke ("ConectingFlightObjectiveDialog");
				
		StartObjective.SetActive (false);
		StartFlightObjective.SetActive (false);
		EndObjective.SetActive (false);
		ConectingFlightObjective.SetActive (false);

	

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		// Only the earliest set flag is acted on; with no flag set, the press only closes dialogs.
		if (isBoarding == true) {
			StartBoardingPassengers ();

		} else if (isBoardingPassengers == true) {
			BoardingEnd ();
			// Cancelling after the call stops the 20-second timer from running BoardingEnd a
			// second time.
			CancelInvoke ("BoardingEnd");
		} else if (isDeparture == true) {
			ReadyforFlightControllShiftedtoUser ();
		} else if (isLanding == true) {
			// Skipping the landing sequence goes straight to arrival handling, including the
			// connecting-flight check.
			DeparturePassengers ();
		} else if (isLandingPassengers == true) {
			GameCompleted ();
			CancelInvoke ("GameCompleted");
		}
					
	}

	public void GameSpeed ()
	{

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		// The exact float comparisons hold because gSpeed is only ever assigned 1, 2 or 3.5 in
		// this class.
		if (gSpeed == 1) {
			gSpeed = 2;
			gSpeedImage.sprite = Resources.Load ("UI/x2/gs3", typeof(Sprite)) as Sprite;
		} else if (gSpeed == 2) {
			gSpeed = 3.5f;
			gSpeedImage.sprite = Resources.Load ("UI/x2/gs1", typeof(Sprite)) as Sprite;
		} else if (gSpeed == 3.5f) {
			gSpeed = 1;
			gSpeedImage.sprite = Resources.Load ("UI/x2/gs2", typeof(Sprite)) as Sprite;
		}

		Time.timeScale = gSpeed;
	}

	public void CameraButton ()
	{
		Debug.Log ("time scale " + Time.timeScale + " gSpeed " + gSpeed);
	
		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		// Leaving the controller camera also hides the passenger view. If that view was open, it
		// plays the closing clips and clears isPassengerCamera, so the next open starts fresh.
		if (isControllerCamera == true) {

			isControllerCamera = false;
		
			MainCamera.SetActive (true);
			ControllerCamera.SetActive (false);

			gSpeedObject.SetActive (true);
		
			PassengerCameraButton.SetActive (false);
			PassengerCamera.SetActive (false);
			if (isPassengerCamera == true) {
				isPassengerCamera = false;

				pCamera.animation.Play ("passengerCameraEndAnim");
				innerCamera.animation.Play ("InnerCameraAnim");
									
			}
			

		} else {

			isControllerCamera = true;
		
			MainCamera.SetActive (false);
			ControllerCamera.SetActive (true);

			gSpeedObject.SetActive (true);
			PassengerCameraButton.SetActive (true);
			PassengerCamera.SetActive (true);
		}

		Time.timeScale = gSpeed;

	}

	public void PassengerCameraButtonClick ()
	{

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		Debug.Log ("isPassengerCamera " + isPassengerCamera);

		if (isPassengerCamera == false) {

			isPassengerCamera = true;

			// Stopping a clip before playing it makes Play start it from the beginning, even if it
			// was mid-way.
			pCamera.animation.Stop ("passengerCameraAnim");
			innerCamera.animation.Stop ("InnerCameraAnimEnd");

			pCamera.animation.Play ("passengerCameraAnim");
			innerCamera.animation.Play ("InnerCameraAnimEnd");

		} else {

			pCamera.animation.Stop ("passengerCameraEndAnim");
			innerCamera.animation.Stop ("InnerCameraAnim");

			isPassengerCamera = false;

			pCamera.animation.Play ("passengerCameraEndAnim");
			innerCamera.animation.Play ("InnerCameraAnim");
		}

	}

	public void Paused ()
	{

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		// Resumed restores gSpeed rather than 1, so a chosen speed survives a pause.
		Time.timeScale = 0;
		pauseController.SetActive (true);

		AdInitializer.ShowGamePausedAdd ();
	}

	public void Resumed ()
	{

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}
	
		Time.timeScale = gSpeed;

		pauseController.SetActive (false);
	}

	public void Home ()
	{
		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		// Time.timeScale carries across scene loads, so it is reset before leaving a paused or
		// sped-up game.
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");


		AdInitializer.ShowBackToMainMenuScreenAdd ();
	}

	public void Restart ()
	{
		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		Application.LoadLevel ("GamePlay");

		Time.timeScale = 1;

	}

	public void Next ()
	{
		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		Time.timeScale = 1;

		// Example: after level index 4 the value stays 4 and the same level reloads. The value is
		// saved so the reloaded scene's initChallengeMode reads it.
		GameConstants.levelNo++;
		if (GameConstants.levelNo > 4) {
			GameConstants.levelNo = 4;
		}


		PlayerPrefs.SetInt ("LevelNum", GameConstants.levelNo);
		Loading.SetActive (true);


		Application.LoadLevel ("GamePlay");

	}
}
