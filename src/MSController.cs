/*
 * Runs a mode-selection screen in which each mode button passes an index to RefreshSelection.
 * RefreshSelection saves the index under "ModeNum", shows only the matching highlight image and
 * picks Next or Play. Next loads level selection, Play loads gameplay, and Start restores the
 * saved mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSController : MonoBehaviour 
{
	public GameObject Loading;
	public SoundController SoundMaster;
	public GameObject NextB,PlayB;
	public GameObject[] modeSelImages;

	private int selNum;
	void Start () 
	{
		Time.timeScale = 1;

		// On first launch the key is missing and GetInt returns 0, so mode 0 becomes the saved
		// default.
		if(PlayerPrefs.GetInt("MSFirstTime") == 0)
		{
			PlayerPrefs.SetInt("MSFirstTime",1);
			PlayerPrefs.SetInt("ModeNum",0);
		}
		selNum = PlayerPrefs.GetInt("ModeNum");
		RefreshSelection(selNum);
		Loading.SetActive(false);
	}

	public void ChallengeMode()
	{
		RefreshSelection(0);
	}

	public void FreeMode()
	{
		RefreshSelection(1);
	}

	public void KidsMode()
	{
		RefreshSelection(2);
	}

	/// <summary>
	/// Start calls this too, so the click sound also plays when the screen opens.
	/// </summary>
	void RefreshSelection(int modeNum)
	{
		// Sound on click
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}

		PlayerPrefs.SetInt("ModeNum",modeNum);
		selNum = PlayerPrefs.GetInt("ModeNum");

		for(int i = 0; i < modeSelImages.Length ; i++)
		{
			if(i == selNum)
			{
				modeSelImages[i].SetActive(true);
			}
			else
			{
				modeSelImages[i].SetActive(false);
			}
		}

		// Mode 0 goes through level selection via Next, while modes 1 and 2 start play at once;
		// for example, selNum 2 shows Play and hides Next.
		if(selNum>0)
		{
			NextB.SetActive(false);
			PlayB.SetActive(true);
		}
		else
		{
			NextB.SetActive(true);
			PlayB.SetActive(false);
		}
	}

	public void NEXTClick()
	{
		// Sound on click
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}

		Loading.SetActive(true);

		Application.LoadLevel("LevelSelection");
		Debug.Log("Challenge");
	}

	public void PLAYClick()
	{
		// Sound on click
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}

		Loading.SetActive(true);

		selNum = PlayerPrefs.GetInt("ModeNum");

		if(selNum==1)
		{
			Application.LoadLevel("GamePlay");
			Debug.Log("FreeMode");
		}
		else
		{
			Application.LoadLevel("GamePlay");
			Debug.Log("KidsMode");
		}
	}

	public void BACKClick()
	{
		// Sound on click
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}

		Loading.SetActive(true);
		
		Application.LoadLevel("MainMenu");
	}
}
