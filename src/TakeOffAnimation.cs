/*
 * Keeps the plane Animator off for 22 seconds, then swaps the listed objects and lets it play.
 * After 8 more seconds, skipButton hands control to the player and destroys this object.
 * Destroying it also cancels any pending Invoke.
 */
using UnityEngine;
public class TakeOffAnimation : MonoBehaviour
{
	[SerializeField]
	Animator planeMove;
	[SerializeField]
	GameObject AnimCam; 
	[SerializeField]
	GameObject[] objectsToDisable;
	[SerializeField]
	GameObject[] objectsToEnable;
	[SerializeField]
	GameController gpController;
	void Start () 
	{
		planeMove.enabled = false;
		Invoke("startPlaneMove", 22f);
	}
	
	void startPlaneMove(){
		for (int i = 0; i < objectsToDisable.Length; i++) {
			objectsToDisable[i].SetActive(false);
		}
		for (int i = 0; i < objectsToEnable.Length; i++) 
		{
			objectsToEnable[i].SetActive(true);
		}
		planeMove.enabled=true;
		Invoke("skipButton", 8f);
	}

	public void skipButton(){
		gpController.ReadyforFlightControllShiftedtoUser();
		Destroy(this.gameObject);
	}
}
