/*
 * Swaps the light's cubemap cookie to the next entry in cookies every interval seconds, wrapping
 * back to the first.
 */
using UnityEngine;

public class CycleCookiesTimer : MonoBehaviour
{
	public float interval = 5f;
	public Cubemap[] cookies;
	
	float t;
	int i;
	
	void Start ()
	{
		// cookies needs at least one entry or this index fails.
		gameObject.GetComponent<Light>().cookie = cookies[0];
		t = interval;
		
	}
	
	void Update ()
	{
		t -= Time.deltaTime;
		if(t > 0f)
		{
			return;
		}
		
		i++;
		// With three cookies the order is 0, 1, 2, 0.
		if(i >= cookies.Length) { i = 0; }
		
		gameObject.GetComponent<Light>().cookie = cookies[i];
		
		t = interval;
	}
}
