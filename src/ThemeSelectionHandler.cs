/*
 * Drives the theme selection screen. OnEnable hides the background, plays the entry tweens and
 * counts visits so that the unlock-all offer appears on every third one. Once the last entry tween
 * is scheduled, disableTouch clears the animation flag and checks the stored point total against
 * two thresholds. Those thresholds decide which locked-theme indicators show and what number is
 * stored as the enabled theme. Escape or ExitAnimation plays the reverse tweens, and the final
 * tween's completion callback returns to the menu and deactivates this object, so the next
 * activation replays the entry.
 */
using UnityEngine;


public class ThemeSelectionHandler : MonoBehaviour
{

	private static ThemeSelectionHandler _instance;
	

	[SerializeField]
	private GameObject mg_ThemesParent;
	[SerializeField]
	private GameObject mg_JungleThemeBtn;
	[SerializeField]
	private GameObject mg_VillageThemeBtn;
	[SerializeField]
	private GameObject mg_CityThemeBtn;
	[SerializeField]
	private GameObject mg_ThemeBackBtn;


	[SerializeField]
	private GameObject mg_BG;
	[SerializeField]
	private GameObject mg_Title;
	[SerializeField]
	private GameObject mg_AvaliablePoints;
	[SerializeField]
	private GameObject mg_CityIndicator;
	[SerializeField]
	private GameObject mg_CityIndicator2;
	public GameObject storeBtn;

	public GameObject AllThemesUnlock;
	public GameObject mg_UnlockAll_Themes;

	int tSelectionIndex;
	/// <summary>
	/// Point totals that unlock theme 2 and theme 3 respectively; disableTouch compares against
	/// them.
	/// </summary>
	private float unlockLimit = 10000;
	private float unlockLimit2 = 20000;
	private float delay = 1f;



	public static ThemeSelectionHandler Instance
	{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType<ThemeSelectionHandler>();
			}
			return _instance;
		}
	}
	
	void OnEnable ()
	{
		// Forces the background to transparent almost instantly so the fade to 1 in EntryAnimation
		// starts from zero on every activation.
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0f, "time", 0.01f, "delay", 0f, "easetype", iTween.EaseType.linear));

		mg_CityIndicator.SetActive(false);
		mg_CityIndicator2.SetActive(false);

		EntryAnimation();

		mg_AvaliablePoints.GetComponent<GUIText>().text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();


		// The visit counter is persisted, so it survives restarts; it is incremented before being
		// checked.
		tSelectionIndex = PlayerPrefs.GetInt("tSelectionIndex");
		tSelectionIndex++;
		RequestToBuyAllGoat(tSelectionIndex);
	}

	void RequestToBuyAllGoat(int _tSelectionIndex)
	{
		// Once the stored enabled theme is 3 the counter stops advancing and the offer no longer
		// appears.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) != 3)
		{
			PlayerPrefs.SetInt("tSelectionIndex", _tSelectionIndex);
			// Stored 2 becomes 3 on this visit, 3 % 3 == 0, so the offer shows and the counter
			// restarts at 0.
			if(_tSelectionIndex % 3 == 0)
			{
				AllThemesUnlock.SetActive(true);
				PlayerPrefs.SetInt("tSelectionIndex", 0);
			}
		}
	}

	void Update()
	{
		// Back is ignored while GoatMenuHandler reports an open popup.
		if(Input.GetKeyDown(KeyCode.Escape) && !GoatMenuHandler.Instance.isPopUpEnable)
		{
			GoatMenuHandler.Instance._sbuttonClicked = "ThemeSelectionBackButton";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30f,0),eCURRENTPAGE.Menu);
			ExitAnimation();
		}
	}
	
	void EntryAnimation()
	{
		// Stagger: title at 0.1, background at 0.25, themes at 0.35, back button at 0.45,
		// unlock-all button at 0.55 seconds.
		delay = 0.25f;
		
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.335f, 0.87f, 0f), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));

		iTween.FadeTo(mg_BG, iTween.Hash("a", 1f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		delay += 0.1f;

		iTween.MoveTo(mg_ThemesParent, iTween.Hash("position", new Vector3(mg_ThemesParent.transform.position.x, 0f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo(mg_ThemeBackBtn, iTween.Hash("position", new Vector3(0.02f, 0.91f, 1f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo(mg_UnlockAll_Themes, iTween.Hash("position", new Vector3(0.74f, 0.05f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		GlobalVariables.g_bIsAnimationAvailable = true;
		// Fires when the last tween starts, at 0.55 seconds, not when it finishes.
		Invoke("disableTouch", delay);
	}

	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvailable = false;
		// Below 10000 points both indicators show; from 10000 to 19999 only the second one shows.
		// Every check applies only while the stored theme is below g_iTotalThemes.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme)<GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored)<unlockLimit)
		{
			mg_CityIndicator.SetActive(true);
		}

		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme)<GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored)<unlockLimit2)
		{
			mg_CityIndicator2.SetActive(true);
		}

		// Each check re-reads PlayerPrefs, so at 20000 or more points the theme is first set to 2
		// and then to 3, provided 2 is still below g_iTotalThemes.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme)<GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored)>=unlockLimit)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme,2);
		}

		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme)<GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored)>=unlockLimit2)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme,3);
		}
	}
	
	public void ExitAnimation()
	{
		// Exit stagger: background at 0, back button at 0.1, unlock-all at 0.2, then themes and
		// title together at 0.3 seconds.
		delay = 0.0f;
		mg_CityIndicator.SetActive(false);
		mg_CityIndicator2.SetActive(false);
		
		GlobalVariables.g_bIsAnimationAvailable = true;

		iTween.FadeTo(mg_BG, iTween.Hash("a", 0f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		delay += 0.1f;

		iTween.MoveTo(mg_ThemeBackBtn, iTween.Hash("position", new Vector3(0.02f, 1.1f, 1f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo(mg_UnlockAll_Themes, iTween.Hash("position", new Vector3(0.74f, -0.5f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay += 0.1f;
		// Only this tween carries the completion callback, so OnExitAnimationComplete runs about
		// 0.65 seconds after exit starts.
		iTween.MoveTo(mg_ThemesParent, iTween.Hash("position", new Vector3(mg_ThemesParent.transform.position.x, -1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", this.gameObject));

		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.335f, 1.25f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
	}
	
	public void OnExitAnimationComplete()
	{
		GoatMenuHandler.Instance.moveToMenuPage();
		gameObject.SetActive(false);
	}

}
