/*
 * Moves the object along its up direction at MoveSpeed. The unwobbled base pos gets a fresh sine
 * offset along the starting right axis each frame, so the weave never accumulates.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	private Vector3 axis;
	private Vector3 pos;
	
	public float MoveSpeed = 5;
	public float frequency  = 20f;  // Speed of sine movement
	public float magnitude = 0.5f;   // Size of sine movement
	
	void Start () 
	{
		pos = transform.position;
		axis = transform.right;
	}
	
	void Update () 
	{
		pos += transform.up * Time.deltaTime * MoveSpeed;
		transform.position = pos + axis * Mathf.Sin (Time.time * frequency) * magnitude;
	}
}
