/*
 * Runs the store page's entry and exit tweens and exposes isStorePageEnable, which StoreController
 * reads to decide whether to process taps. Enabling the object plays EntryAnimation. Escape tags
 * the click on GoatMenuHandler, rotates the menu camera back and plays ExitAnimation, whose
 * completion callback returns to the previous page and deactivates the object. The purchase
 * buttons slide only vertically and keep their current x, while the title, home, more games and
 * restore buttons go to fixed positions.
 */
using UnityEngine;

public class StorePageHandler : MonoBehaviour {
	private static StorePageHandler _instance;
	
	
	/// <summary>
	/// Looks up the instance lazily, like StoreController.Instance, and returns null when none is
	/// in the scene; StoreController tests the result before using it.
	/// </summary>
	public static StorePageHandler Instance {
		get {
			if ( _instance == null ) {
				_instance = FindObjectOfType<StorePageHandler>();
			} 
			return _instance;
		}
	}

	[SerializeField] private GameObject mg_Title;

	[SerializeField] private GameObject mg_NoAds;
	[SerializeField] private GameObject mg_BuyAllGoats;
	[SerializeField] private GameObject mg_BuyAllThemes;
	[SerializeField] private GameObject mg_BuyAll;
	[SerializeField] private GameObject mg_HomeBtn;
	[SerializeField] private GameObject mg_MoreGamesBtn;
	[SerializeField] private GameObject mg_StoreRestore;
	[HideInInspector]
	public bool isStorePageEnable = false;

	/// <summary>
	/// Each animation method overwrites this before reading it.
	/// </summary>
	private float delay = 1.0f;

	void OnEnable () {
		EntryAnimation();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			GoatMenuHandler.Instance._sbuttonClicked = "StorePageClsoe";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0), eCURRENTPAGE.Menu);
			ExitAnimation();
		}
	}

	private void EntryAnimation () {
		isStorePageEnable = true;

		// The title starts at delay 0, and each button follows in 0.1 s steps up to 0.7 s for
		// Restore. The extra step below makes disableTouch run at 0.8 s, after the last tween has
		// started.
		delay = 0;

		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.1f, 0.12f, 0.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		// The x is read at call time, so the button keeps the horizontal position it was laid out
		// with.
		iTween.MoveTo(mg_NoAds, iTween.Hash("position", new Vector3(mg_NoAds.transform.position.x, 0.3f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllGoats, iTween.Hash("position", new Vector3(mg_BuyAllGoats.transform.position.x, 0.3f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllThemes, iTween.Hash("position", new Vector3(mg_BuyAllThemes.transform.position.x, 0.3f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAll, iTween.Hash("position", new Vector3(mg_BuyAll.transform.position.x, 0.3f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay += 0.1f;
		iTween.MoveTo(mg_HomeBtn, iTween.Hash("position", new Vector3(0.1f, 0.1f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.38f, 0.1f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_StoreRestore, iTween.Hash("position", new Vector3(0.65f, 0.1f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay += 0.1f;

		GlobalVariables.g_bIsAnimationAvailable = true;
		Invoke("disableTouch", delay);
	}

	private void disableTouch () {
		GlobalVariables.g_bIsAnimationAvailable = false;
	}
	
	public void ExitAnimation () {
		isStorePageEnable = false;
		delay = 0;
		iTween.MoveTo(mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.55f, -0.30f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));

		delay += 0.1f;
		iTween.MoveTo(mg_StoreRestore, iTween.Hash("position", new Vector3(0.65f, -0.30f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_HomeBtn, iTween.Hash("position", new Vector3(0.25f, -0.30f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAll, iTween.Hash("position", new Vector3(mg_BuyAll.transform.position.x, -0.5f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllThemes, iTween.Hash("position", new Vector3(mg_BuyAllThemes.transform.position.x, -0.5f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllGoats, iTween.Hash("position", new Vector3(mg_BuyAllGoats.transform.position.x, -0.5f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		
		delay += 0.1f;
		// No Ads and the title both start at 0.6 s and run for 0.35 s, so the callback on No Ads
		// fires as the last elements finish, about 0.95 s after the exit begins.
		iTween.MoveTo(mg_NoAds, iTween.Hash("position", new Vector3(mg_NoAds.transform.position.x, -0.5f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));

		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.035f, 1.5f, 0.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
	}
	
	public void OnExitAnimationComplete () {
		GoatMenuHandler.Instance.moveToPreviousPage();
		gameObject.SetActive(false);
	}
}
