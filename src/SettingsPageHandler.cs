/*
 * Animates a settings page of menu objects in and out with staggered iTween moves each time it is
 * enabled, and returns to the menu when Escape is pressed. Escape sets the clicked-button tag on
 * GoatMenuHandler, rotates the menu camera back and starts ExitAnimation. The last exit tween
 * calls OnExitAnimationComplete, which shows the menu page and deactivates this object.
 * GlobalVariables.g_bIsAnimationAvailable stays true while the entry tweens are scheduled.
 */
using UnityEngine;

public class SettingsPageHandler : MonoBehaviour {

	[SerializeField] private GameObject mg_Base;

	[SerializeField] private GameObject mg_BackButton;
	[SerializeField] private GameObject mg_MoreGames;
	[SerializeField] private GameObject mg_PromoCode;
	[SerializeField] private GameObject mg_SoundButton;
	[SerializeField] private GameObject mg_CreditsBtn;

	private float delay;
	
	void OnEnable () {
		EntryAnimation();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			GoatMenuHandler.Instance._sbuttonClicked = "SettingsPageClose";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0), eCURRENTPAGE.Menu);
			ExitAnimation();
		}
	}

	private void EntryAnimation () {
		// The base starts at delay 0, then Credits, Back, Sound and More Games follow in 0.1 s
		// steps up to 0.4 s, which is when disableTouch clears the shared flag.
		delay = 0;

		iTween.MoveTo(mg_Base, iTween.Hash("position", new Vector3(0.1f, 0.15f, 0.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_CreditsBtn, iTween.Hash("position", new Vector3(0.18f, 0.175f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.85f, 0.80f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay += 0.1f;
		iTween.MoveTo(mg_SoundButton, iTween.Hash("position", new Vector3(0.395f, 0.175f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay += 0.1f;
		iTween.MoveTo(mg_MoreGames, iTween.Hash("position", new Vector3(0.6f, 0.175f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		GlobalVariables.g_bIsAnimationAvailable = true;
		Invoke("disableTouch", delay);
	}

	private void disableTouch () {
		GlobalVariables.g_bIsAnimationAvailable = false;
	}
	
	public void ExitAnimation () {
		delay = 0;
		// Each target puts its element outside the visible range, below 0 or above 1 in y. The
		// base moves last, at a 0.4 s delay, and carries the completion callback, so the page
		// deactivates about 0.75 s after the exit starts.
		iTween.MoveTo(mg_MoreGames, iTween.Hash("position", new Vector3(0.6f, -0.30f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_CreditsBtn, iTween.Hash("position", new Vector3(0.18f, -0.30f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));

		delay += 0.1f;
		iTween.MoveTo(mg_SoundButton, iTween.Hash("position", new Vector3(0.395f, -0.30f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.85f, 1.2f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_Base, iTween.Hash("position", new Vector3(0.1f, 1.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
	}

	public void OnExitAnimationComplete () {
		GoatMenuHandler.Instance.moveToMenuPage();
		gameObject.SetActive(false);
	}
}
