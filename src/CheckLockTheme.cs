using UnityEngine;

public class CheckLockTheme : MonoBehaviour {

	public GameObject LockForest;
	public GameObject LockCity;

	// Use this for initialization
	void Start () {
	
		if(!PlayerPrefs.HasKey("UnlockedThemes"))
			PlayerPrefs.SetInt("UnlockedThemes", 1);
		
		int res = PlayerPrefs.GetInt("UnlockedThemes");
		
		
		// Only exactly 3 hides both locks. Purchases store 3, and the default of 1 leaves both
		// shown.
		if(res == 3)
		{
			LockForest.SetActive(false);
			LockCity.SetActive(false);

		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
