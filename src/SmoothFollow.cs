using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	// The target we are following
	[SerializeField]
	private Transform target = null;
	[SerializeField]
	private float rotationDamping = 0f;
	[SerializeField]
	private float heightDamping = 0f;
	[SerializeField]
	private float distance = 10.0f;
	[SerializeField]
	private float height = 5.0f;
	// Use this for initialization
	void Start() 
	{
		TestTargetAssignment();
	}
	
	private void TestTargetAssignment()
	{
		if (target == null) 
		{
			// Throws if no object is tagged "Player".
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
	// Update is called once per frame
	void LateUpdate()
	{
		// Checked every frame, so a target that is destroyed is found again by tag.
		TestTargetAssignment();
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The offset uses only the damped yaw, so pitch and roll of the target do not move the
		// camera.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt(target);
	}
}
