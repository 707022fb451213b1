using UnityEngine;

public class PlaneMapPointRotation : MonoBehaviour {

	void Start () {
	
	}

	void Update () 
	{
		// Raw quaternion components, not Euler angles, are set here; x is fixed at 90 before Unity
		// normalises it.
		transform.localRotation = new Quaternion (90, transform.rotation.y, transform.rotation.z, transform.rotation.w);
	}
}
