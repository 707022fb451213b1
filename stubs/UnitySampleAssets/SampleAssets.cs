// Stand-in for the engine maker's sample assets that the scripts use.
using UnityEngine;

namespace UnitySampleAssets.Utility
{
}

namespace UnitySampleAssets.CrossPlatformInput
{
	public class ButtonHandler : MonoBehaviour
	{
		public void SetUpState (string name) => Debug.Log ("ButtonHandler.SetUpState " + name);
	}
}

namespace UnitySampleAssets.Vehicles.Aeroplane
{
	// Sits on the plane and measures it each frame: its speed along its forward axis from its movement
	// in the last frame, and its height above the ground at y = 0.
	public class AeroplaneController : MonoBehaviour
	{
		public bool isTakeOff;
		Vector3 lastPosition;
		bool measured;

		public float ForwardSpeed { get; private set; }

		public float Altitude { get; private set; }

		void Update ()
		{
			Vector3 position = transform.position;
			if (measured && Time.deltaTime > 0)
				ForwardSpeed = Mathf.Max (0, Vector3.Dot (position - lastPosition, transform.forward) / Time.deltaTime);
			lastPosition = position;
			measured = true;
			Altitude = position.y;
			if (Altitude > 5)
				isTakeOff = true;
		}
	}
}
