/*
 * Restarts the attached particle system and plays an optional AudioSource when the object is
 * clicked or tapped; OnMouseDown needs a collider on the object.
 */
using UnityEngine;

public class TriggerParticlesTouch : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{

	}

	#region touch functions
	void OnMouseDown()
	{
		gameObject.GetComponent<ParticleSystem>().Stop();
		gameObject.GetComponent<ParticleSystem>().Play();
		
		if(gameObject.GetComponent<AudioSource>() != null)
		{
			gameObject.GetComponent<AudioSource>().Play();	
		}
	}
	#endregion
}
