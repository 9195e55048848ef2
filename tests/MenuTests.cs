/*
 * Checks the main menu: its intro tweens and ad, the buttons that open the theme, settings and
 * store pages while the camera turns to them, Escape as the way back, the store's buttons and
 * capped unlock values, and the theme page's points, locks, pop-up and taps. Tests mostly run a
 * second after each tap or Escape so tweens finish.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The camera's yaw shows which page it faces: 30 for the theme page and 0 for the menu.
	/// </summary>
	static Transform Camera { get { return MenuPageCameraScript.mInstance.transform; } }

	[Fact]
	public void Menu_intro_tweens_in_then_asks_for_an_ad()
	{
		// Setting the counter to 2 beforehand skips the first-launch rule, so the menu shows its
		// ad.
		PlayerPrefs.SetInt("isFirstTimeLaunched", 2);
		Load("Splash");
		Engine.Run(0.5f);
		// At 0.5 s the intro tweens have jumped to their from values: the title at scale 0 and the
		// buttons 10 units off.
		Assert.Equal(0, Find("Title").transform.localScale.x);
		Assert.Equal(-10, Position("PlayBtn").y);
		Assert.Equal(-10, Position("Career").x);
		Engine.Run(4);
		Assert.Equal(Vector3.one, Find("Title").transform.localScale);
		Assert.Equal(0.6f, Position("PlayBtn").y);
		Assert.Equal(0, Position("Career").x);
		Assert.Contains("AdMob interstitial shown", Output);
	}

	[Fact]
	public void Menu_buttons_open_their_pages_and_the_camera_turns_to_them()
	{
		Launch();
		Tap("PlayBtn");
		Assert.True(Active("ThemeSelectionPage"));
		Assert.Equal(30, Camera.eulerAngles.y);
		Engine.Run(1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Assert.False(Active("ThemeSelectionPage"));
		Assert.Equal(0, Camera.eulerAngles.y);
		Tap("SettingsBtn");
		Assert.Equal(eCURRENTPAGE.Settings, MenuPageCameraScript.mInstance.mCurrentPage);
		Assert.True(Active("SettingsPage"));
		Engine.Run(1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Tap("store");
		Assert.Equal(eCURRENTPAGE.Store, MenuPageCameraScript.mInstance.mCurrentPage);
		Assert.True(Active("StorePage"));
	}

	[Fact]
	public void Settings_parts_slide_in_and_Escape_slides_them_out_to_the_menu()
	{
		Launch();
		Tap("SettingsBtn");
		Engine.Run(1);
		Assert.Equal(new Vector3(0.1f, 0.15f, 0), Position("SettingsBase"));
		Assert.Equal(new Vector3(0.85f, 0.8f, 1), Position("SettingsBack"));
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal(1.1f, Position("SettingsBase").y);
		Assert.False(Active("SettingsPage"));
		Assert.Equal(eCURRENTPAGE.Menu, MenuPageCameraScript.mInstance.mCurrentPage);
		Assert.False(GlobalVariables.g_bIsAnimationAvailable);
	}

	[Fact]
	public void A_store_tap_scales_its_button_and_Escape_returns_to_the_menu()
	{
		Launch();
		Tap("store");
		Engine.Run(1);
		Tap("NoAds");
		Assert.Contains("Btn_Buy_NoAds Is Released", Output);
		Assert.True(Find("NoAds").transform.localScale.x < 1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Assert.False(Active("StorePage"));
		Assert.Equal(-0.5f, Position("NoAds").y);
		Assert.Equal(eCURRENTPAGE.Menu, MenuPageCameraScript.mInstance.mCurrentPage);
	}

	[Fact]
	public void Store_drags_do_nothing_the_combined_button_scales_two_and_full_unlocks_are_rewritten()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 6);
		PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 4);
		Launch();
		Tap("store");
		Engine.Run(1);
		Assert.True(StoreController.storeBuyBtnPress);
		// Opening the store caps the enabled horses at 5 and themes at 3, down from the 6 and 4
		// saved before launch.
		Assert.Equal(5, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat));
		Assert.Equal(3, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme));
		// A short sideways drag on the store logs no release, so it counts as no button press.
		Engine.Drag(new Vector2(740, 216), new Vector2(810, 216));
		Assert.DoesNotContain("Released", Output);
		Tap("BuyAll");
		Assert.Contains("Btn_Buy_UnLckGoats_Themes Is Released", Output);
		Assert.DoesNotContain("Btn_Buy_UnLckAllGoats Is Released", Output);
		// The combined button also scales the all-horses button, but not the all-themes one.
		Assert.True(Find("BuyAll").transform.localScale.x < 1);
		Assert.True(Find("BuyAllGoats").transform.localScale.x < 1);
		Assert.Equal(Vector3.one, Find("BuyAllThemes").transform.localScale);
	}

	[Fact]
	public void Theme_selection_shows_points_unlocks_by_them_and_loads_an_unlocked_theme()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 15000);
		Launch();
		Tap("PlayBtn");
		Engine.Run(1);
		// 15000 points lies between the 10000 and 20000 steps, so the enabled theme count is 2.
		Assert.Equal("15000", Find("Points").GetComponent<GUIText>().text);
		Assert.Equal(1, Find("ThemeBG").GetComponent<GUITexture>().color.a);
		Assert.Equal(2, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme));
		Assert.False(Active("CityIndicator"));
		Assert.True(Active("CityIndicator2"));
		Tap("Jungle");
		Engine.Run(0.2f);
		Assert.Equal("Jungle_Theme", Application.loadedLevelName);
		Assert.Equal("Jungle_Theme", GlobalVariables.g_sSceneToBeLoaded);
	}

	[Theory]
	[InlineData(9999, 0, true)]
	[InlineData(10000, 2, true)]
	[InlineData(20000, 3, false)]
	public void Themes_unlock_at_10000_and_20000_points(int points, int enabledTheme, bool cityLocked)
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, points);
		Launch();
		Tap("PlayBtn");
		Engine.Run(1);
		Assert.Equal(enabledTheme, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme));
		// CityIndicator shows only below 10000 points and CityIndicator2 hides only at 20000; at
		// 9999 both show and the count stays 0.
		Assert.Equal(points < 10000, Active("CityIndicator"));
		Assert.Equal(cityLocked, Active("CityIndicator2"));
	}

	[Fact]
	public void The_unlock_all_offer_comes_every_third_visit_until_all_themes_are_enabled()
	{
		Launch();
		// The first two visits show no pop-up; the third does and resets tSelectionIndex to 0.
		for (int visit = 1; visit <= 2; visit++)
		{
			Tap("PlayBtn");
			Engine.Run(1);
			Assert.False(Active("ThemePopUp"));
			Engine.Key(KeyCode.Escape);
			Engine.Run(1);
		}
		Tap("PlayBtn");
		Engine.Run(1);
		Assert.True(Active("ThemePopUp"));
		Assert.Equal(0, PlayerPrefs.GetInt("tSelectionIndex"));
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		// With all 3 themes enabled, the visit that would otherwise be the third shows no pop-up.
		PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 3);
		PlayerPrefs.SetInt("tSelectionIndex", 2);
		Tap("PlayBtn");
		Assert.False(Active("ThemePopUp"));
	}

	[Fact]
	public void The_pop_up_slides_in_Buy_logs_and_Close_or_Escape_hides_it()
	{
		// Setting tSelectionIndex to 2 makes the next visit the third, so the pop-up appears at
		// once.
		PlayerPrefs.SetInt("tSelectionIndex", 2);
		Launch();
		Tap("PlayBtn");
		Engine.Run(1);
		Assert.Equal(new Vector3(0.35f, 0.35f, 10), Position("ALL_THEMES"));
		Tap("BuyButton");
		Assert.Contains("inapps here 2", Output);
		Tap("CloseBtn");
		Engine.Run(1);
		Assert.False(Active("ThemePopUp"));
		Assert.False(GoatMenuHandler.Instance.isPopUpEnable);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		PlayerPrefs.SetInt("tSelectionIndex", 2);
		Tap("PlayBtn");
		Engine.Run(1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Assert.False(Active("ThemePopUp"));
		Assert.True(Active("ThemeSelectionPage"));
	}

	[Fact]
	public void Theme_taps_do_nothing_while_animating_under_the_pop_up_or_when_locked()
	{
		PlayerPrefs.SetInt("tSelectionIndex", 2);
		Launch();
		Tap("PlayBtn");
		// This tap comes before the page's tween has run and is expected to be ignored.
		Tap("Village");
		Engine.Run(1);
		Tap("Village");
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		// With no points saved, Jungle and City are locked, so the scene stays Menu.
		Tap("Jungle");
		Tap("City");
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Tap("Village");
		Engine.Run(0.2f);
		Assert.Equal("Village_Theme", Application.loadedLevelName);
	}

	[Fact]
	public void The_store_opened_from_the_theme_page_returns_there_and_Escape_then_returns_to_the_menu()
	{
		Launch();
		Tap("PlayBtn");
		Engine.Run(1);
		// The store opened from the theme page hides it; Escape is expected to return to the theme
		// page rather than the menu, with the camera still at 30.
		Tap("ThemeStoreBtn");
		Assert.True(Active("StorePage"));
		Assert.False(Active("ThemeSelectionPage"));
		Engine.Run(1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Assert.False(Active("StorePage"));
		Assert.True(Active("ThemeSelectionPage"));
		Assert.Equal(eCURRENTPAGE.ThemeSelection, MenuPageCameraScript.mInstance.mCurrentPage);
		Assert.Equal(30, Camera.eulerAngles.y);
		Engine.Run(1);
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Assert.False(Active("ThemeSelectionPage"));
		Assert.Equal(eCURRENTPAGE.Menu, MenuPageCameraScript.mInstance.mCurrentPage);
	}
}
