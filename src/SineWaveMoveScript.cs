/*
 * Bobs the object about its starting height by floatStrength times sin(time), keeping x and
 * setting z to 0.
 */
using UnityEngine;

public class SineWaveMoveScript : MonoBehaviour 
{
	public float floatStrength;
	Vector2 floatY;
	float originalY;

	void Start () 
	{
		originalY = transform.position.y;
	}
	
	void Update () 
	{
		transform.position = new Vector2 (transform.position.x, originalY + (Mathf.Sin (Time.time) * floatStrength));
	}
}
