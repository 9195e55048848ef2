using UnityEngine;

/// <summary>
/// Menu scene input: opens the pages from the menu buttons and starts a theme from the theme
/// selection page. Taps are ignored while a page animates or a pop-up is open.
/// </summary>
public class GoatMenuHandler : MonoBehaviour {
	private static GoatMenuHandler _instance;
	
	public static GoatMenuHandler Instance {
		get {
			if ( _instance == null ) {
				_instance = FindObjectOfType<GoatMenuHandler>();
			} 
			return _instance;
		}
	}

	[SerializeField] private GameObject mg_PlayBtn;
	[SerializeField] private GameObject mg_SettingsBtn;
	[SerializeField] private GameObject mg_StoreBtn;

	[SerializeField] private GameObject mg_ThemeSelectionPage;
	[SerializeField] private GameObject mg_SettingsPage;
	[SerializeField] private GameObject mg_StorePage;

	[SerializeField] private GameObject mg_VillageThemeBtn;
	[SerializeField] private GameObject mg_JungleThemeBtn;
	[SerializeField] private GameObject mg_CityThemeBtn;

	[HideInInspector]
	public string _sbuttonClicked;
	[HideInInspector]
	public bool isPopUpEnable = false;

	// The page that opened the store; null when the menu did.
	private GameObject mg_StoreOpener;

	void Update () {
		if (GlobalVariables.g_bIsAnimationAvailable || isPopUpEnable) { return; }

		if(Input.GetMouseButtonDown(0)) {
			InputHandler( Input.mousePosition );
		}
	}

	void InputHandler ( Vector2 position ) {
		switch (MenuPageCameraScript.mInstance.mCurrentPage) {
		case eCURRENTPAGE.Menu:
			if (IsHit(mg_PlayBtn, position)) {
				OpenPage("PlayButton", eCURRENTPAGE.ThemeSelection, mg_ThemeSelectionPage);
			}
			if (IsHit(mg_SettingsBtn, position)) {
				OpenPage("SettingsButton", eCURRENTPAGE.Settings, mg_SettingsPage);
			}
			if (IsHit(mg_StoreBtn, position)) {
				mg_StoreOpener = null;
				OpenPage("StoreButton", eCURRENTPAGE.Store, mg_StorePage);
			}
			break;
		case eCURRENTPAGE.ThemeSelection:
			// A locked theme does nothing.
			if (IsHit(mg_VillageThemeBtn, position)) {
				LoadTheme("Village_Theme");
			}
			if (IsHit(mg_JungleThemeBtn, position) && PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) >= 2) {
				LoadTheme("Jungle_Theme");
			}
			if (IsHit(mg_CityThemeBtn, position) && PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) >= 3) {
				LoadTheme("City_Theme");
			}
			if (IsHit(ThemeSelectionHandler.Instance.storeBtn, position)) {
				// The theme page is hidden first, or its Escape would close it with the store.
				mg_StoreOpener = mg_ThemeSelectionPage;
				mg_ThemeSelectionPage.SetActive(false);
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0), eCURRENTPAGE.Menu);
				OpenPage("StoreButton", eCURRENTPAGE.Store, mg_StorePage);
			}
			break;
		}
	}

	bool IsHit ( GameObject button, Vector2 position ) {
		return button.GetComponent<GUITexture>().GetScreenRect().Contains(position);
	}

	void OpenPage ( string buttonName, eCURRENTPAGE page, GameObject pageObject ) {
		_sbuttonClicked = buttonName;
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30,0), page);
		pageObject.SetActive(true);
	}

	void LoadTheme ( string sceneName ) {
		GlobalVariables.g_sSceneToBeLoaded = sceneName;
		PlayerPrefs.SetString("LevelToLoad", sceneName);
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// The pages call this when their exit animation ends.
	/// </summary>
	public void moveToMenuPage () {
		GlobalVariables.g_bIsAnimationAvailable = false;
	}

	/// <summary>
	/// Back to the page that opened the store.
	/// </summary>
	public void moveToPreviousPage () {
		if (mg_StoreOpener == null) {
			moveToMenuPage();
			return;
		}
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30,0), eCURRENTPAGE.ThemeSelection);
		mg_StoreOpener.SetActive(true);
	}
}
