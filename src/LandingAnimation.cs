/*
 * Ends the level once this landing object starts. It takes over the skip button and calls
 * GameController.GameCompleted after 6 seconds, or at once on a skip, after which it hides the
 * button and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LandingAnimation : MonoBehaviour {

	[SerializeField] private GameController gpController;
	[SerializeField] private Button skipButton;

	// Use this for initialization
	void Start () {

		skipButton.onClick.RemoveAllListeners ();
		skipButton.onClick.AddListener (skipButtonPressed);

		Invoke ("gameComplete", 6.0f);
	}

	private void gameComplete(){
		gpController.GameCompleted ();
	}
	
	private void skipButtonPressed () {

		gpController.GameCompleted ();
		skipButton.onClick.RemoveAllListeners ();
		skipButton.gameObject.SetActive (false);
		Destroy (this.gameObject);
	}
}
