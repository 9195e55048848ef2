using UnityEngine;

public enum eGAME_STATE { PlayState, PauseState, GameOverState }

/// <summary>
/// Runs the level clock of a theme scene and opens the pause and time-up pages.
/// </summary>
public class GameplayManager : MonoBehaviour {
	private static GameplayManager _instance;
	
	public static GameplayManager Instance {
		get {
			if ( _instance == null ) {
				_instance = FindObjectOfType<GameplayManager>();
			} 
			return _instance;
		}
	}

	[SerializeField] private GameObject mg_PausePage;
	[SerializeField] private GameObject mg_TimeUpPage;
	[SerializeField] private float mf_LevelTime = 60.0f;

	[HideInInspector]
	public eGAME_STATE mGameState = eGAME_STATE.PlayState;
	[HideInInspector]
	public string _sButtonClickTag;

	void Update () {
		if (mGameState != eGAME_STATE.PlayState) { return; }

		mf_LevelTime -= Time.deltaTime;
		if (mf_LevelTime <= 0) {
			mGameState = eGAME_STATE.GameOverState;
			mg_TimeUpPage.SetActive(true);
		}
		else if (Input.GetKeyDown(KeyCode.Escape)) {
			mGameState = eGAME_STATE.PauseState;
			mg_PausePage.SetActive(true);
		}
	}

	/// <summary>
	/// The pause page's callback sets the state back to PlayState.
	/// </summary>
	public void ClosePausePage () {
		mg_PausePage.GetComponent<PausePageHandler>().AnimateButtonAndDisable();
	}

	public void ButtonClickAnimationComplete () {
		if (_sButtonClickTag == "RetryButton") {
			PlayerPrefs.SetString("LevelToLoad", GlobalVariables.g_sSceneToBeLoaded);
			Application.LoadLevel("Loading");
		}
	}
}
