using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// LevelToLoad must hold a scene name before this scene opens.
		Application.LoadLevel( PlayerPrefs.GetString ("LevelToLoad"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
