/*
 * Runs the level-selection screen. It loads the saved level and unlock count, marks each Levels
 * entry through its child objects 0, 2 and 3, and saves a tapped open level as the one to play.
 * Tapping a locked entry shows LockDialog instead, and closing the dialog redraws the list from
 * the saved choice. PlayClick then loads the gameplay scene, which reads LevelNum back.
 */
using UnityEngine;
using UnityEngine.UI;

public class LSController : MonoBehaviour {

	public Image levelTxt;

	private int levelCount;

	public GameObject lockimage;

	public GameObject[] Levels;

	public GameObject[] LevelsAnimImages;


	public GameObject LockDialog;

	private bool isSelectedHoverChange = false;

	public GameObject Loading;

	public SoundController SoundMaster;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		GameConstants.levelNo = PlayerPrefs.GetInt("LevelNum");
		// A stored 0 means no progress yet; raising it to 1 keeps the first level open.
		if(PlayerPrefs.GetInt("LockFrom") == 0){

		PlayerPrefs.SetInt("LockFrom",1);
		}
		GameConstants.LockFrom = PlayerPrefs.GetInt("LockFrom");

		if (LockDialog) {
			LockDialog.SetActive (false);
		}

		LockedLevels ();

		Loading.SetActive (false);

		ManageLevels ();
	}

	public void UpdateLevelImage(int num){
		SoundMaster.ButtonAudioSource.Play ();

		levelCount = num;
		ManageLevels ();
	}



	private void ManageLevels(){
			// levelCount starts at 0 and Start ensures LockFrom is at least 1, so the dialog only
			// opens after a tap on an index at or past LockFrom.
			if (levelCount >= GameConstants.LockFrom) {

			LockDialog.SetActive(true);

			}
	}

	public void PlayClick(){

		SoundMaster.ButtonAudioSource.Play ();

		Loading.SetActive (true);

		Debug.Log ("level no " + GameConstants.levelNo);
		Application.LoadLevel ("GamePlay");
	}

	public void BackClick(){

		SoundMaster.ButtonAudioSource.Play ();

		Loading.SetActive (true);

		Application.LoadLevel ("ModeSelection");
	}

	private void LockedLevels(){
			Debug.Log ("GameConstants.LockFrom "+GameConstants.LockFrom+" GameConstants.levelNo "+GameConstants.levelNo);
		// Example with LockFrom 3: child 2 shows on entries 2 onward, child 3 only on entry 0, and
		// child 0 plus the animated image mark levelNo. LevelsAnimImages must be as long as
		// Levels.
		for (int i = 0; i < Levels.Length; i++) {

			if (i >= GameConstants.LockFrom) {
				
				Levels [i].transform.GetChild (2).gameObject.SetActive (true);
			
			} else {

				Levels [i].transform.GetChild (2).gameObject.SetActive (false);

			}

			if (i < GameConstants.LockFrom-1) {
				
				Levels [i].transform.GetChild (3).gameObject.SetActive (true);
				
			} else {
				
				Levels [i].transform.GetChild (3).gameObject.SetActive (false);
				
			}



			if (i == GameConstants.levelNo) {

				Levels [i].transform.GetChild (0).gameObject.SetActive (true);

				LevelsAnimImages [i].SetActive (true);

			} else {

				Levels [i].transform.GetChild (0).gameObject.SetActive (false);

				LevelsAnimImages [i].SetActive (false);

			}
		}
	}

	public void LevelBPressed(int LNo){

		SoundMaster.ButtonAudioSource.Play ();
		UpdateLevelImage (LNo);


		for (int i = 0; i < Levels.Length; i++) {

			if (i == LNo) {
				LevelsAnimImages [i].SetActive (true);


				// A locked entry is highlighted but not saved, so levelNo keeps the last open
				// choice.
				if (Levels [i].transform.GetChild (2).gameObject.activeSelf) {
				
					Levels [i].transform.GetChild (0).gameObject.SetActive (true);
				
				} else {

					Levels [i].transform.GetChild (0).gameObject.SetActive (true);

					GameConstants.levelNo = LNo;
					PlayerPrefs.SetInt("LevelNum",LNo);
				}
			} else if (!isSelectedHoverChange) {
				Levels [i].transform.GetChild (0).gameObject.SetActive (false);

				LevelsAnimImages [i].SetActive (false);
			}
		}

		Debug.Log ("selectedlevelNo "+GameConstants.levelNo);
	}

	public void OkUnlockDialog(){
		SoundMaster.ButtonAudioSource.Play ();
		LockDialog.SetActive (false);
		// Redrawing resets the highlight to the saved levelNo, which removes the highlight left by
		// a locked pick.
		LockedLevels ();
	}
}
