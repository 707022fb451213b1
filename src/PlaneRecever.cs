/*
 * Ready, Landed and ReadyAgain each wait two seconds through Invoke and then call the game
 * controller. Ready and ReadyAgain hand flight control to the player, and Landed departs
 * passengers.
 */
using UnityEngine;

public class PlaneRecever : MonoBehaviour
{
	public GameController Controller;

	void Ready()
	{
		Invoke("ReadyforFlight",2);
		Debug.Log("ready.......");
	}

	void ReadyforFlight()
	{
		Controller.ReadyforFlightControllShiftedtoUser();
	}

	void Landed()
	{
		Invoke("ReadyforLanding",2);
		Debug.Log("Landing.......");
	}

	void ReadyforLanding()
	{
		Controller.DeparturePassengers ();
	}

	void ReadyAgain()
	{
		Invoke("ReadyforFlightAgain",2);
		Debug.Log("ready.......");
	}

	void ReadyforFlightAgain()
	{
		Controller.ReadyforFlightControllShiftedtoUser();
	}

}
