/*
 * Sets up one level when it starts. It places the plane at planeStartPosition, moves each airport
 * onto the AirportPositions pose with the same index, hides the map points of the unused route,
 * and applies the level's skybox and fog to the global RenderSettings.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {

	public GameObject planeStartPosition;
	public GameObject PlaneObj;


	public GameObject[] AirportPositions;
	public GameObject[] AirPorts;

	public GameObject[] MapPoints;

	public bool isConnectingFlight;

	public Material SkyBoxMat;
	public bool isFog;

	// Use this for initialization
	void Start () {
	
		InitPlaneSettings ();
		InitAirportSettings ();
		InitMapSettings ();
		InitEnvSettings ();
	}

	private void InitEnvSettings(){
		RenderSettings.skybox = SkyBoxMat;
		RenderSettings.fog = isFog;
	
	}

	public void InitPlaneSettings(){
		PlaneObj.transform.position = planeStartPosition.transform.position;
		PlaneObj.transform.rotation = planeStartPosition.transform.rotation;
	
	}

	private void InitMapSettings(){
		// Point 0 is always hidden, point 1 on connecting levels and point 2 on others, so
		// MapPoints needs at least three entries.
		for (int i = 0; i < MapPoints.Length; i++) {

			if(isConnectingFlight){
				MapPoints[1].SetActive(false);
			}

			if(!isConnectingFlight){
				MapPoints[2].SetActive(false);
			}
		
		}
		MapPoints[0].SetActive(false);

	}

	private void InitAirportSettings(){

		Debug.Log ("Airports "+AirPorts.Length +"Game Object: "+gameObject.name);

		for (int i = 0; i < AirPorts.Length; i++) {

			Debug.Log(" AirPorts["+i+"]");

			AirPorts[i].SetActive(true);
			AirPorts [i].transform.position = AirportPositions [i].transform.position;
			AirPorts [i].transform.rotation = AirportPositions [i].transform.rotation;
		
		}

		// AirPorts[2] is the connecting airport and stays shown only when isConnectingFlight is
		// set.
		if (AirPorts.Length > 2 && AirPorts[2] != null) {
			if (isConnectingFlight) {
				AirPorts [2].SetActive (true);
			} else {
				AirPorts [2].SetActive (false);
			}
		}
		
	}


}
