/*
 * Handles the plane's trigger contacts. In challenge mode, sitting nearly still (forward speed at
 * most 3) in an airport trigger after take-off counts as a landing. Touching ground outside kids
 * mode starts a crash that calls GameOver two seconds later.
 */
using UnityEngine;
using UnitySampleAssets.Utility;
using UnitySampleAssets.Vehicles.Aeroplane;

public class PlaneCollision : MonoBehaviour
{
	public AeroplaneController planeController;
	public GameController Controller;
	public GameObject ExplosionPrefab;
	bool isPlaneCrash;

	void OnTriggerStay(Collider other)
	{
		if (Controller.challengeMode)
		{
			// Each airport tag sets the next airportNo, so Airport0 gives 1. Retagging the trigger
			// as Visited and clearing isTakeOff keep the landing from firing again on later
			// frames.
			if (other.CompareTag("Airport0") && planeController.ForwardSpeed <=3 && (planeController.isTakeOff == true))
			{
				Debug.Log("Landed ......");

				Controller.airportNo = 1;
				Controller.Landing();
				planeController.isTakeOff = false;
				other.tag = "Visited";
			}

			if (other.CompareTag("Airport1") && planeController.ForwardSpeed <=3 && (planeController.isTakeOff == true))
			{
				Debug.Log("Landed ......");

				Controller.airportNo = 2;
				Controller.Landing();
				planeController.isTakeOff = false;
				other.tag = "Visited";
			}

			if (other.CompareTag("Airport2") && planeController.ForwardSpeed <=3 && (planeController.isTakeOff == true))
			{
				Debug.Log("Landed ......");

				Controller.airportNo = 3;
				Controller.Landing();
				planeController.isTakeOff = false;
				other.tag = "Visited";
			}
		}

		if (other.CompareTag("Ground") && (Controller.kidsMode == false) && isPlaneCrash==false)
		{
			// OnTriggerStay repeats every physics step during contact, so this flag limits the
			// crash to one explosion and one GameOver.
			isPlaneCrash = true;

			if(Controller.SoundMaster.BlastAudioSource)
			{
				Controller.SoundMaster.BlastAudioSource.Play();
			}

			GameObject explosion = (GameObject)Instantiate(ExplosionPrefab, this.transform.position, this.transform.rotation);
			explosion.transform.parent = this.transform;

			Invoke("PlaneCrashed",2);
		}

	}
	void PlaneCrashed()
	{
		Controller.GameOver();
	}

}
