/*
 * Handles taps on the RArrow and LArrow objects by sliding the Horses row one 15-unit step along x
 * with iTween.
 */
using UnityEngine;

public class HorseSel : MonoBehaviour {

	public GameObject Horses;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnMouseDown()
	{
		if (this.gameObject.name =="RArrow")
		{
			Debug.Log("Rarrow");
			// Only the exact stops 0, -15, -30, -45 and -60 match. Taps during the 1.5 s tween,
			// while x lies between stops, do nothing, and so do a right tap at -60 and a left tap
			// at 0.
			if (Horses.transform.position.x == 0)
			{
				// Right moves toward negative x, for example from 0 to -15.
				iTween.MoveTo(Horses, iTween.Hash("x", -15,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
			else if (Horses.transform.position.x == -15)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", -30,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
			else if (Horses.transform.position.x == -30)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", -45,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
			else if (Horses.transform.position.x == -45)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", -60,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
		}
		if(this.gameObject.name == "LArrow")
		{
			Debug.Log("Larrow");
			
			if (Horses.transform.position.x == -15)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", 0,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
			else if (Horses.transform.position.x == -30)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", -15,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
			else if (Horses.transform.position.x == -45)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", -30,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
			else if (Horses.transform.position.x == -60)
			{
				iTween.MoveTo(Horses, iTween.Hash("x", -45,"time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
			}
		}
	}

}
