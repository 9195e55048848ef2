/*
 * Plays the object's AudioSource, if it has one, when the object is clicked or tapped.
 */
using UnityEngine;

public class TriggerSoundTouch : MonoBehaviour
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
		
		if(gameObject.GetComponent<AudioSource>() != null)
		{
			gameObject.GetComponent<AudioSource>().Play();	
		}
	}
	#endregion
}
