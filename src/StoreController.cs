/*
 * Handles taps on four store purchase buttons and derives unlock state from saved PlayerPrefs
 * counts. Update ignores input while StorePageHandler reports its page as closed. It treats a
 * press and release less than 5 pixels apart as a tap, then hit-tests the release point against
 * each button's screen rect and plays a ButtonScalingAnimation on every hit. Start runs checkLocks
 * once.
 */
using UnityEngine;

public class StoreController : MonoBehaviour {
	private static StoreController _instance;
	
	
	/// <summary>
	/// Looks up the scene instance on first use and returns null while none exists.
	/// </summary>
	public static StoreController Instance {
		get {
			if ( _instance == null ) {
				_instance = FindObjectOfType<StoreController>();
			} 
			return _instance;
		}
	}

	
	public GUITexture Btn_Buy_NoAds;
	public GUITexture Btn_Buy_UnLckAllGoats;
	public GUITexture Btn_Buy_UnLckAllThemes;
	public GUITexture Btn_Buy_UnLckGoats_Themes;

	public static bool storeBuyBtnPress = false;//for checking store window has opened or not
	
	private Vector3 firstTouch;
	private Vector3 secTouch;
	private float diffTouch;
	private bool isDirectTouch;
	// Use this for initialization
	void Start () {
        string goggleMarketKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	string[] bundleIds = new string[] { "com.example.goatgame3d.noads", "com.example.goatgame3d.unlockallgoats", "com.example.goatgame3d.unlockallgoatsandthemes" };
		checkLocks();
	
	}

	void Update () {
		// If no StorePageHandler is found, this guard is skipped and input is always processed.
		if (StorePageHandler.Instance && !StorePageHandler.Instance.isStorePageEnable) { return; }

		if(Input.GetMouseButtonDown(0)) {
			firstTouch = Input.mousePosition;
		}
		
		if(Input.GetMouseButtonUp(0)) {
			secTouch = Input.mousePosition;
			diffTouch = Vector3.Distance(secTouch, firstTouch);
			// Example: a press at (100,200) and a release at (103,204) are 5 pixels apart, which
			// is not below 5, so they count as a drag.
			if (diffTouch < 5) {
				isDirectTouch = true;
			}
			else {
				isDirectTouch = false;
			}
		}
		
		if(Input.GetMouseButtonUp(0) && isDirectTouch) {
			MovementControl( Input.mousePosition );
		}
	}


	void OnButtonClick ( GameObject btnClick ) {
		// Unity's bool conversion makes a missing component compare equal to false, so the
		// animation component is added on the first click.
		if (btnClick.GetComponent<ButtonScalingAnimation> () == false) {
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}

	void MovementControl ( Vector2 position ) {
		if(Btn_Buy_NoAds.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_NoAds.gameObject);
			print ("Btn_Buy_NoAds Is Released");
		}
		
		if(Btn_Buy_UnLckAllGoats.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_UnLckAllGoats.gameObject);
			print ("Btn_Buy_UnLckAllGoats Is Released");
		}
		
		if(Btn_Buy_UnLckAllThemes.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_UnLckAllThemes.gameObject);
			print ("Btn_Buy_UnLckAllThemes Is Released");
		}
		
		if(Btn_Buy_UnLckGoats_Themes.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_UnLckGoats_Themes.gameObject);
			// The combined-purchase button also plays the animation on the all-goats button.
			OnButtonClick(Btn_Buy_UnLckAllGoats.gameObject);
			print ("Btn_Buy_UnLckGoats_Themes Is Released");
		}
	}
	

	
	void queryInventoryFailedEvent( string error )
		{
		}

	void checkLocks () {

		if (PlayerPrefs.GetInt (GlobalVariables.g_sEnabledGoat) >= GlobalVariables.g_iTotalGoatCharacters) {
			storeBuyBtnPress = true;
		}
		if (PlayerPrefs.GetInt (GlobalVariables.g_sEnabledTheme)>= GlobalVariables.g_iTotalThemes) {
		}
		// When both saved counts reach their totals, they are overwritten with 5 and 3 and the
		// store flag is set.
		if (PlayerPrefs.GetInt (GlobalVariables.g_sEnabledTheme)>= GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt (GlobalVariables.g_sEnabledGoat) >= GlobalVariables.g_iTotalGoatCharacters ) {
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 5);
			PlayerPrefs.SetInt (GlobalVariables.g_sEnabledTheme, 3);
			storeBuyBtnPress = true;
		}
	}
}
