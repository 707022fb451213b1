using UnityEngine;

public class PlaneMapPointRotation : MonoBehaviour {

	void Start () {
	
	}

	void Update () 
	{
		// Tilts the marker 90 degrees about x and keeps the world rotation's y and z angles.
		transform.localRotation = Quaternion.Euler (90, transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
