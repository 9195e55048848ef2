/*
 * Hides horse lock icons according to the saved UnlockedHorses count.
 */
using UnityEngine;

public class CheckHorseLocks : MonoBehaviour {

	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;

	// Use this for initialization
	void Start () {
		// A missing key becomes 1, leaving all four locks visible.
		if(!PlayerPrefs.HasKey("UnlockedHorses"))
			PlayerPrefs.SetInt("UnlockedHorses", 1);
		
		int res = PlayerPrefs.GetInt("UnlockedHorses");

		Debug.Log ("unlocked horses..." + res);

		// Each threshold N hides Lock2 up to LockN: 3 hides Lock2 and Lock3, and 5, set by the
		// horse purchases, hides all four.
		if(res >= 2)
		{
			Lock2.SetActive(false);
		}
		if(res >= 3)
		{
			Lock2.SetActive(false);
			Lock3.SetActive(false);
		}
		if(res >= 4)
		{
			Lock2.SetActive(false);
			Lock3.SetActive(false);
			Lock4.SetActive(false);
		}
		if(res >= 5)
		{
			Lock2.SetActive(false);
			Lock3.SetActive(false);
			Lock4.SetActive(false);
			Lock5.SetActive(false);
		}
	}
	

}
