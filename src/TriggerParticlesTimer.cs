/*
 * Restarts the attached particle system, and plays its AudioSource if there is one, first after
 * delay seconds and then every interval seconds.
 */
using UnityEngine;

public class TriggerParticlesTimer : MonoBehaviour
{
	public float delay;
	public float interval;
	
	float t;
	
	void Start ()
	{
		t = delay;
	}
	
	void Update ()
	{
		t -= Time.deltaTime;
		if(t > 0f)
		{
			return;
		}
		
		// Stopping before Play restarts the effect from the beginning even if it is still running.
		gameObject.GetComponent<ParticleSystem>().Stop();
		gameObject.GetComponent<ParticleSystem>().Play();
		
		if(gameObject.GetComponent<AudioSource>() != null)
		{
			gameObject.GetComponent<AudioSource>().Play();	
		}
		
		t = interval;
	}
}
