/*
 * Handles the main-menu buttons: each shows the loading overlay, plays the click sound if one is
 * set and loads the next scene; Start first resets time scale to normal.
 */
using UnityEngine;

public class MMController : MonoBehaviour {

	public GameObject Loading;

	public SoundController SoundMaster;
	// Use this for initialization
	void Start () {

		Time.timeScale = 1;

		Loading.SetActive (false);
	}

	public void Play(){

		Loading.SetActive (true);

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}

		Application.LoadLevel ("ModeSelection");

		AdInitializer.ShowStartButtonPressAdd ();
	}

	public void Garage(){

		Loading.SetActive (true);

		if (SoundMaster.ButtonAudioSource) {
			SoundMaster.ButtonAudioSource.Play ();
		}
		Application.LoadLevel ("Garage");
	}

}
