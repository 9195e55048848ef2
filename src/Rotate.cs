/*
 * Spins the object about its own Y axis at speed degrees per second, scaled by Time.deltaTime so
 * the rate does not depend on frame rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float speed;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));	
	}
}
