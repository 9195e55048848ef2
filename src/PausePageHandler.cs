/*
 * Shows and hides a pause overlay made of GUITexture buttons. Each time the object is enabled,
 * OnEnable replays AnimateButtons, which fades the background and close button in and pops the
 * other buttons in with staggered iTween tweens. While the overlay is active, clicks are
 * hit-tested against the button rects, and Escape asks GameplayManager to close the page. Retry
 * and Home pass a scene name to the Loading scene through the LevelToLoad PlayerPrefs key.
 * AnimateButtonAndDisable hides the overlay, and the callback on its background fade returns the
 * game to PlayState and deactivates the object.
 */
using UnityEngine;

public class PausePageHandler : MonoBehaviour {

	[SerializeField] private GameObject mg_BG;
	[SerializeField] private GameObject mg_Retry;
	[SerializeField] private GameObject mg_Home;
	[SerializeField] private GameObject mg_Sound;
	[SerializeField] private GameObject mg_MG;
	[SerializeField] private GameObject mg_Close;

	private float f_delay;

	void Awake(){
		// Awake runs before Start, so f_delay is still 0 here and the background and close button
		// are hidden almost at once, before the entry fade brings them back.
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_Close, iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
	}

	void Start() {
		f_delay = 2.0f;
	}

	void OnEnable(){
		AnimateButtons();
	}

	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameplayManager.Instance._sButtonClickTag = "PauseCloseButton";
			GameplayManager.Instance.ClosePausePage();
		}
		
		if(Input.GetMouseButtonDown(0)) {
			InputHandler( Input.mousePosition );
		}
	}
	
	private void InputHandler ( Vector2 position ) {
		
		if(mg_MG.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			GameConfigs.Instance.ShowMoreGames();
		}
		
		if(mg_Retry.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {

			// Only these three scene names restart the level; any other value of
			// g_sSceneToBeLoaded makes the retry click do nothing.
			if (GlobalVariables.g_sSceneToBeLoaded == "Village_Theme") {
				PlayerPrefs.SetString("LevelToLoad", "Village_Theme");
				Application.LoadLevel("Loading");
			} else if (GlobalVariables.g_sSceneToBeLoaded == "Jungle_Theme") {
				PlayerPrefs.SetString("LevelToLoad", "Jungle_Theme");
				Application.LoadLevel("Loading");
			} else if (GlobalVariables.g_sSceneToBeLoaded == "City_Theme") {
				PlayerPrefs.SetString("LevelToLoad", "City_Theme");
				Application.LoadLevel("Loading");
			}
		}
		
		if(mg_Home.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			PlayerPrefs.SetString("LevelToLoad", "Menu");
			Application.LoadLevel("Loading");
		}
	}
	
	private void AnimateButtons () {
		// Start delays step by 0.1 s: background at 0.1, Retry 0.2, Home 0.3, Sound 0.4, More
		// Games 0.5 and Close 0.6. disableTouch clears the shared flag after 0.6 s.
		f_delay = 0.1f;
		iTween.FadeTo(mg_BG, iTween.Hash("a", 1, "time", 0.5f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		
		f_delay += 0.1f;
		iTween.ScaleFrom(mg_Retry, iTween.Hash("scale", Vector3.zero, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.1f;
		iTween.ScaleFrom(mg_Home, iTween.Hash("scale", Vector3.zero, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.1f;
		iTween.ScaleFrom(mg_Sound, iTween.Hash("scale", Vector3.zero, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.1f;
		iTween.ScaleFrom(mg_MG, iTween.Hash("scale", Vector3.zero, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.1f;
		iTween.FadeTo(mg_Close, iTween.Hash("a", 1.0f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));

		GlobalVariables.g_bIsAnimationAvailable = true;
		Invoke("disableTouch", f_delay);
	}

	void disableTouch () {
		GlobalVariables.g_bIsAnimationAvailable = false;
	}

	public void AnimateButtonAndDisable () {
		GlobalVariables.g_bIsAnimationAvailable = true;
		f_delay = 0;

		// ScaleFrom in AnimateButtons grows each button from zero to its scale at call time, so
		// these values are the size the buttons reach the next time the page opens.
		mg_MG.transform.localScale = new Vector3 (-0.05f, -0.03f, 0f);
		mg_Sound.transform.localScale = new Vector3 (-0.05f, -0.03f, 0f);
		mg_Home.transform.localScale = new Vector3 (-0.05f, -0.03f, 0f);
		mg_Retry.transform.localScale = new Vector3 (-0.05f, -0.03f, 0f);

		iTween.FadeTo(mg_Close, iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0.0f, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear, "oncomplete", "AnimationCompleteCallBack", "oncompletetarget", gameObject));
	}

	public void AnimationCompleteCallBack () {
		GameplayManager.Instance.mGameState = eGAME_STATE.PlayState;
		GlobalVariables.g_bIsAnimationAvailable = false;
		gameObject.SetActive (false);
	}
}
