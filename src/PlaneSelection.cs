/*
 * Runs a plane-picker screen that shows one plane from the array at a time and saves its index
 * under the PlayerPrefs key "SelectedPlane" on every move. Each move hides the current plane and
 * shows a blackout, and half a second later removeBlackout shows the new one. Buying compares
 * "TotalCoins" with the plane's price to open either a confirm panel or a not-enough-coins panel,
 * and confirming calls Purchase and refreshes the coin label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneSelection : MonoBehaviour {

	[SerializeField] GameObject[] planes;
	[SerializeField] GameObject nextButton;
	[SerializeField] GameObject prevButton;

	[SerializeField] GameObject areYouSureScreen;
	[SerializeField] GameObject notEnoughCoinsScreen;

	[SerializeField] GameObject blackOut;
	[SerializeField] Text coins;

	/// <summary>
	/// Index of the shown plane; the buttons keep it between 0 and planes.Length - 1 by hiding next
	/// at the last plane and prev at the first.
	/// </summary>
	int currentIndex;

	void Start () {
		updateCoins();

		currentIndex = 0;
		PlayerPrefs.SetInt("SelectedPlane", currentIndex);

		for(int i = 0; i < planes.Length; i++)
			planes[i].SetActive(false);

		planes[currentIndex].SetActive(true);
		prevButton.SetActive(false);
	}

	public void nextButtonPressed(){
		blackOut.SetActive(true);

		planes[currentIndex].SetActive(false);
		currentIndex++;
		PlayerPrefs.SetInt("SelectedPlane", currentIndex);

		prevButton.SetActive(true);
		if(currentIndex == planes.Length - 1)
			nextButton.SetActive(false);

		// The method is looked up by name after 0.5 seconds, so renaming removeBlackout breaks
		// this call.
		Invoke("removeBlackout", 0.5f);
	}

	public void prevButtonPressed(){
		blackOut.SetActive(true);

		planes[currentIndex].SetActive(false);
		currentIndex--;
		PlayerPrefs.SetInt("SelectedPlane", currentIndex);

		nextButton.SetActive(true);
		if(currentIndex == 0)
			prevButton.SetActive(false);

		Invoke("removeBlackout", 0.5f);
	}

	void removeBlackout(){
		blackOut.SetActive(false);

		planes[currentIndex].GetComponent<VehicleLockController>().Unlock();
		planes[currentIndex].SetActive(true);
	}

	public void purchasePlane(){
		if(PlayerPrefs.GetInt("TotalCoins") >= planes[currentIndex].GetComponent<VehicleLockController>().price){
			areYouSureScreen.SetActive(true);
		}
		else{
			notEnoughCoinsScreen.SetActive(true);
		}
	}

	void updateCoins(){
		coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
	}

	public void yesPressed(){
		planes[currentIndex].GetComponent<VehicleLockController>().Purchase();
		areYouSureScreen.SetActive(false);
		updateCoins();
	}

	public void noPressed(){
		areYouSureScreen.SetActive(false);
	}

	public void okPressed(){
		notEnoughCoinsScreen.SetActive(false);
	}

	public void backButtonPressed(){
		Application.LoadLevel("MainMenu");
	}

	public void playButtonPressed(){
		Application.LoadLevel("ModeSelection");
	}
	
}
