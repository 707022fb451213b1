using UnityEngine;

/// <summary>
/// Activates GO once, Time seconds after Start, in scaled time. Nothing happens if GO is null.
/// </summary>
public class GameObjectActivator : MonoBehaviour {

	public GameObject GO;
	public float Time;

	// Use this for initialization
	void Start () {
		if (GO != null) {
			Invoke("ActivateGO", Time);
		}
	}

	private void ActivateGO(){
		GO.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
