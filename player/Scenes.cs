/*
 * Maps each scene name to a builder that creates that scene's objects in code, and Load runs the
 * builder the engine asks for. Builders make objects with Obj and give them engine components with
 * With or Button. They attach game scripts with Add, which sets the scripts' fields by reflection
 * from name, value pairs. Objects that several scripts use, such as the menu buttons, are created
 * once and passed to each.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, where Unity would load the scene file, and sets the
/// serialized fields by reflection as the scene file would. The art is blank: buttons are objects
/// with a GUITexture at their own viewport position, so a tap hits only one.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Has accepts exactly these keys, and the three theme names share one builder, which branches
	/// on the name.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
	{
		{ "Splash", Splash },
		{ "Menu", Menu },
		{ "Loading", () => Add<Loading>(Obj("Loading")) },
		{ "Jungle_Theme", () => Theme("Jungle_Theme") },
		{ "Village_Theme", () => Theme("Village_Theme") },
		{ "City_Theme", () => Theme("City_Theme") },
		{ "LevelComplete", () => Add<LevelCompleteAnim>(Obj("LevelComplete"), "Title", Obj("Title"), "Next", Obj("Next"), "Home", Obj("Home"), "More", Obj("More")) },
		{ "LevelFail", () => Add<LevelFailAnim>(Obj("LevelFail"), "Title", Obj("Title"), "Retry", Obj("Retry"), "Home", Obj("Home"), "More", Obj("More")) },
		{ "Game", () => Add<pausemenu>(Obj("PauseMenu"), "Pausemenu", Obj("Pausemenu"), "ResumeMenuParent", Obj("ResumeMenuParent")) },
	};

	public static bool Has(string scene) { return scenes.ContainsKey(scene); }

	public static void Load(string scene)
	{
		Console.WriteLine("scene " + scene);
		// An unknown name prints a message and builds nothing, so the scene holds only objects the
		// engine keeps across loads.
		if (scenes.TryGetValue(scene, out Action build)) build(); else Console.WriteLine("no scene named " + scene);
	}

	static void Splash()
	{
		Add<GameConfigs>(Obj("GameConfigs"));
		Add<AndroidInApps>(Obj("AndroidInApps"));
		Add<OBMENOInApps>(Obj("OBMENOInApps"), "key", "YOUR_GOOGLE_PLAY_LICENSE_KEY", "allSkus", new[] {
			"com.angryhorse.noads", "com.angryhorse.unlockhorses", "com.angryhorse.unlocklevels", "com.angryhorse.unlockall" });
		Add<OBMENOInAppManager>(Obj("OBMENOInAppManager"));
	}

	static void Menu()
	{
		Add<MenuPageCameraScript>(Obj("MainCamera"));
		// Button x and y are fractions of the screen: on a 1280x720 screen, with the default
		// pixelInset, PlayBtn's rect runs from 0.5 * 1280 - 60 = 580 to 700 across and from 0.6 *
		// 720 - 30 = 402 to 462 up.
		GameObject play = Button("PlayBtn", 0.5f, 0.6f), settings = Button("SettingsBtn", 0.3f, 0.45f), store = Button("store", 0.7f, 0.45f);
		// play, settings and store are the same objects GoatMenuHandler gets below, so its hit
		// tests use these rects.
		Add<MenuAnims>(Obj("MenuAnims"), "Title", Obj("Title", 0.5f, 0.85f), "PlayBtn", play, "SettingsBtn", settings, "store", store, "bg", Obj("bg"));
		Add<ModeSelAnim>(Obj("ModeSelAnim"), "Title", Obj("ModeTitle"), "Career", Obj("Career"), "FreePlay", Obj("FreePlay"), "Home", Obj("ModeHome"));

		GameObject horses = Obj("Horses");
		// Both arrow scripts get the one Horses object.
		Add<HorseSel>(Obj("RArrow"), "Horses", horses);
		Add<HorseSel>(Obj("LArrow"), "Horses", horses);
		GameObject carousel = Obj("HorseCarousel");
		Add<SwipeHandler>(carousel);
		var icons = new Transform[5];
		// Names run HorseIcon1 to HorseIcon5 for indexes 0 to 4.
		for (int i = 0; i < icons.Length; i++) icons[i] = Obj("HorseIcon" + (i + 1)).transform;
		Add<SwipeManager>(carousel, "obj", icons);
		Add<CheckHorseLocks>(Obj("HorseLocks"), "Lock2", Obj("Lock2"), "Lock3", Obj("Lock3"), "Lock4", Obj("Lock4"), "Lock5", Obj("Lock5"));
		Add<CheckLockTheme>(Obj("ThemeLocks"), "LockForest", Obj("LockForest"), "LockCity", Obj("LockCity"));
		Add<menuHorseScript>(Obj("MenuHorse"), "horse", Animated("Horse"), "cowBoy", Animated("Cowboy"),
			"targetPos", new[] { Obj("HorseTarget1", 70, 0, 27.7f), Obj("HorseTarget2", 60, 0, 27.7f) });
		Add<menuHorseScript>(Obj("StaticHorse"), "horse", Animated("Horse2"), "cowBoy", Animated("Cowboy2"), "staticHorse", true);

		// Pages made inactive are not woken with the rest of the scene; GoatMenuHandler activates
		// them when their buttons are hit.
		GameObject settingsPage = Obj("SettingsPage", active: false);
		// A y above 1 or below 0 places these buttons outside the screen area.
		Add<SettingsPageHandler>(settingsPage, "mg_Base", Obj("SettingsBase", 0.1f, 1.1f), "mg_BackButton", Button("SettingsBack", 0.85f, 1.2f),
			"mg_MoreGames", Button("SettingsMoreGames", 0.6f, -0.3f), "mg_PromoCode", Button("PromoCode", 0.8f, -0.3f),
			"mg_SoundButton", Button("SoundButton", 0.395f, -0.3f), "mg_CreditsBtn", Button("CreditsBtn", 0.18f, -0.3f));

		GameObject storePage = Obj("StorePage", active: false);
		GameObject noAds = Button("NoAds", 0.2f, -0.5f), allGoats = Button("BuyAllGoats", 0.4f, -0.5f);
		GameObject allThemes = Button("BuyAllThemes", 0.6f, -0.5f), all = Button("BuyAll", 0.8f, -0.5f);
		Add<StorePageHandler>(storePage, "mg_Title", Obj("StoreTitle", 0.035f, 1.5f), "mg_NoAds", noAds, "mg_BuyAllGoats", allGoats,
			"mg_BuyAllThemes", allThemes, "mg_BuyAll", all, "mg_HomeBtn", Button("StoreHome", 0.25f, -0.3f),
			"mg_MoreGamesBtn", Button("StoreMoreGames", 0.55f, -0.3f), "mg_StoreRestore", Button("StoreRestore", 0.65f, -0.3f));
		// StoreController sits on the same store page as StorePageHandler and gets the GUITexture
		// components of the same four buy buttons.
		Add<StoreController>(storePage, "Btn_Buy_NoAds", noAds.GetComponent<GUITexture>(), "Btn_Buy_UnLckAllGoats", allGoats.GetComponent<GUITexture>(),
			"Btn_Buy_UnLckAllThemes", allThemes.GetComponent<GUITexture>(), "Btn_Buy_UnLckGoats_Themes", all.GetComponent<GUITexture>());

		// The theme page comes before its pop-up, so its Escape check sees the pop-up still open.
		GameObject themePage = Obj("ThemeSelectionPage", active: false), popUp = Obj("ThemePopUp", active: false);
		// GoatMenuHandler starts Village on any tap, Jungle only when EnabledTheme is at least 2,
		// and City only when it is at least 3.
		GameObject village = Button("Village", 0.2f, 0.75f), jungle = Button("Jungle", 0.5f, 0.8f), city = Button("City", 0.8f, 0.75f);
		GameObject points = Obj("Points", 0.5f, 0.95f);
		// Points gets only a GUIText, with no script of its own.
		points.AddComponent<GUIText>();
		Add<ThemeSelectionHandler>(themePage, "mg_ThemesParent", Obj("Themes", 0.5f, -1), "mg_JungleThemeBtn", jungle, "mg_VillageThemeBtn", village,
			"mg_CityThemeBtn", city, "mg_ThemeBackBtn", Button("ThemeBackBtn", 0.02f, 1.1f), "mg_BG", Button("ThemeBG", 0.5f, 0.5f),
			"mg_Title", Obj("ThemeTitle", 0.335f, 1.25f), "mg_AvaliablePoints", points, "mg_CityIndicator", Obj("CityIndicator"),
			"mg_CityIndicator2", Obj("CityIndicator2"), "storeBtn", Button("ThemeStoreBtn", 0.9f, 0.6f), "AllThemesUnlock", popUp,
			"mg_UnlockAll_Themes", Obj("UnlockAllThemes", 0.74f, -0.5f));
		Add<ThemePopUpHandler>(popUp, "mg_ALL_THEMES", Obj("ALL_THEMES", 0.35f, 1, 10), "mg_CloseBtn", Button("CloseBtn", 0.57f, 1),
			"mg_BuyButton", Button("BuyButton", 0.445f, -1));

		// Built last, since it takes the buttons and pages made above.
		Add<GoatMenuHandler>(Obj("GoatMenuHandler"), "mg_PlayBtn", play, "mg_SettingsBtn", settings, "mg_StoreBtn", store,
			"mg_ThemeSelectionPage", themePage, "mg_SettingsPage", settingsPage, "mg_StorePage", storePage,
			"mg_VillageThemeBtn", village, "mg_JungleThemeBtn", jungle, "mg_CityThemeBtn", city);
	}

	static void Theme(string scene)
	{
		// Every theme scene gets the task, pause and time-up objects, the arrow and the
		// decorations below; only the characters and props differ.
		Add<TaskHandler>(Obj("TaskHandler"));
		GameObject pausePage = Obj("PausePage", active: false), timeUpPage = Obj("TimeUpPage", active: false);
		Add<PausePageHandler>(pausePage, "mg_BG", Button("PauseBG", 0.5f, 0.9f), "mg_Retry", Button("PauseRetry", 0.3f, 0.5f),
			"mg_Home", Button("PauseHome", 0.5f, 0.5f), "mg_Sound", Button("PauseSound", 0.5f, 0.3f),
			"mg_MG", Button("PauseMoreGames", 0.7f, 0.5f), "mg_Close", Button("PauseClose", 0.9f, 0.7f));
		Add<TimeUpHandler>(timeUpPage, "mg_BG", Button("TimeUpBG", 0.1f, 0.9f), "mg_ScoreBase", Button("ScoreBase", 0.5f, 0.7f),
			"mg_Home", Button("TimeUpHome", 0.19f, -0.3f), "mg_Retry", Button("TimeUpRetry", 0.4f, 0.4f), "mg_MG", Button("TimeUpMoreGames", 0.58f, -0.3f));
		// Both pages start inactive; GameplayManager activates one on time-up or Escape.
		Add<GameplayManager>(Obj("GameplayManager"), "mg_PausePage", pausePage, "mg_TimeUpPage", timeUpPage);
		Add<ArrowScript>(Obj("Arrow"));

		// City_Theme gets neither characters nor props.
		if (scene == "Jungle_Theme")
		{
			// The two cows share a name, so a command naming 9_Cow reaches only the first.
			Obj("9_Cow", 10, 0, 0, tag: "Character");
			Obj("9_Cow", 0, 0, -30, tag: "Character");
			Obj("6_Stag", 0, 0, 20, tag: "Character");
			Obj("13_ZEBRA", -15, 0, 0, tag: "Character");
			// Only the hippo gets a script; the other characters are tagged objects with no
			// components added.
			Add<hippoScript>(Obj("HIPPOPOTAMUS", 0, 0, -25, tag: "Character"));
		}
		else if (scene == "Village_Theme")
		{
			Obj("FruitShop", 12, 0, 0, tag: "FruitShop");
			Obj("Cart", 0, 0, 18, tag: "Cart");
			Obj("BananaTree", -20, 0, 0, tag: "BananaTree");
			Obj("Sunflower", 0, 0, -8, tag: "Sunflower");
		}

		Add<CandleLight>(With<Light>(Obj("CandleLight")));
		// cookies is an array of two empty Cubemaps that carry only names.
		Add<CycleCookiesTimer>(With<Light>(Obj("CookieLight")), "cookies", new[] { new Cubemap { name = "Cookie1" }, new Cubemap { name = "Cookie2" } });
		Add<Rotate>(Obj("Windmill"), "speed", 90f);
		// With returns the object, so the calls nest: the ParticleSystem is added first, then the
		// AudioSource, then the script.
		Add<TriggerParticlesTimer>(With<AudioSource>(With<ParticleSystem>(Obj("Fountain"))), "delay", 1f, "interval", 4f);
		Add<TriggerParticlesTouch>(With<ParticleSystem>(Obj("Butterflies")));
		Add<TriggerSoundTouch>(With<AudioSource>(Obj("Bell")));
		Add<CharacterAnimator>(With<Animator>(Obj("Villager")), "walk", true);
	}

	/// <summary>
	/// Defaults put the object at the origin, active and Untagged.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		// An object made inactive here is skipped when the engine wakes the new scene's objects.
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The GUITexture's default pixelInset makes a 120 by 60 pixel rect centred on the position.
	/// </summary>
	static GameObject Button(string name, float x, float y) { return With<GUITexture>(Obj(name, x, y)); }

	static GameObject Animated(string name) { return With<Animation>(Obj(name)); }

	static GameObject With<T>(GameObject g) where T : Component
	{
		g.AddComponent<T>();
		return g;
	}

	/// <summary>Adds the script and sets its fields, given as name, value pairs.</summary>
	static void Add<T>(GameObject g, params object[] fields) where T : Component
	{
		// Pairs are read in order; an odd count leaves the last name without a value and indexes
		// out of range, and a name with no matching field makes GetField return null and throws.
		T script = g.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			// NonPublic reaches private serialized fields, but only those declared on T itself,
			// not on its base classes.
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
		}
	}
}
