/*
 * Flickers the attached light warm yellow, recomputing its colour at most every 0.05 s.
 */
using UnityEngine;

public class CandleLight : MonoBehaviour
{
	float delay = 0f;
	
	void Start ()
	{	
	}
	
	void Update ()
	{
		delay -= Time.deltaTime;
		if(delay > 0f) { return; }

		// Green is 0.7 when the sine is -1 and 1.0 when it is 1.
		GetComponent<Light>().color = new Color(1f, 0.7f + Mathf.Sin(Time.time*10f) * 0.15f + 0.15f, 0.35f);

		delay = 0.05f;
	}
}
