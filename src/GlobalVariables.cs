/// <summary>
/// Keys and flags shared by the menu pages, the store and the theme scenes.
/// </summary>
public static class GlobalVariables {

	// PlayerPrefs keys
	public static string g_sEnabledGoat = "EnabledGoat";
	public static string g_sEnabledTheme = "EnabledTheme";
	public static string g_sTotalPointsScored = "TotalPointsScored";

	public static int g_iTotalGoatCharacters = 5;
	public static int g_iTotalThemes = 3;

	// The theme scene that Retry reloads.
	public static string g_sSceneToBeLoaded;

	// Set while a page animates; the menu ignores taps meanwhile.
	public static bool g_bIsAnimationAvailable = false;
}
