/*
 * Checks the start of the game: Splash hands over to the menu, a launch counter in saved values
 * decides when ads are requested and shown, and store purchase events write the unlocks. Tests
 * read console lines for ad and billing messages and saved values for the game's state.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	static readonly string[] Skus = { "com.angryhorse.noads", "com.angryhorse.unlockhorses", "com.angryhorse.unlocklevels", "com.angryhorse.unlockall" };

	[Fact]
	public void Launch_keeps_GameConfigs_requests_an_ad_and_loads_the_menu()
	{
		Load("Splash");
		// At 0.3 s the game is still on Splash but has already requested an ad and counted the
		// launch; by 0.5 s it is on Menu.
		Engine.Run(0.3f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("AdMob interstitial requested", Output);
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeLaunched"));
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(GameConfigs.Instance);
		Assert.Same(GameConfigs.Instance.gameObject, Find("GameConfigs"));
	}

	[Fact]
	public void Ads_skip_the_first_launch_then_show_the_interstitial_else_a_Unity_ad()
	{
		Launch();
		// The first launch shows no ad and leaves the counter at 2; the level scenes that follow
		// then show one ad each.
		Assert.DoesNotContain("shown", Output);
		Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeLaunched"));
		Load("LevelComplete");
		Engine.Run(2);
		Assert.Contains("AdMob interstitial shown", Output);
		Load("LevelFail");
		Engine.Run(2);
		Assert.Contains("Unity Ads ad shown", Output);
		// Two requests after 240 more seconds mean a new interstitial request was made within that
		// time.
		Engine.Run(240);
		Assert.Equal(2, Count("AdMob interstitial requested"));
	}

	[Fact]
	public void No_ad_is_requested_or_shown_once_NoAdsDone_is_1()
	{
		PlayerPrefs.SetInt("NoAdsDone", 1);
		PlayerPrefs.SetInt("isFirstTimeLaunched", 2);
		Launch();
		Load("LevelFail");
		Engine.Run(2);
		Assert.DoesNotContain("AdMob", Output);
		Assert.DoesNotContain("Unity Ads", Output);
	}

	[Fact]
	public void Billing_is_queried_for_the_four_SKUs_and_nothing_is_owned()
	{
		Launch();
		Assert.Contains("total purchases: 0, total skus: 4", Output);
		foreach (string sku in Skus) Assert.Contains(sku, Output);
		Assert.False(PlayerPrefs.HasKey("NoAdsDone"));
		Assert.False(PlayerPrefs.HasKey(GlobalVariables.g_sEnabledTheme));
	}

	[Theory]
	[InlineData("com.angryhorse.noads", 1, 0, 0)]
	[InlineData("com.angryhorse.unlockhorses", 0, 5, 0)]
	[InlineData("com.angryhorse.unlocklevels", 0, 0, 3)]
	[InlineData("com.angryhorse.unlockall", 0, 5, 3)]
	public void A_purchase_unlocks_what_its_SKU_names(string sku, int noAds, int horses, int themes)
	{
		Load("Splash");
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku });
		// Values a purchase did not set read as 0, since GetInt gives 0 for a missing key, so the
		// zero columns check that nothing else was unlocked.
		Assert.Equal(noAds, PlayerPrefs.GetInt("NoAdsDone"));
		Assert.Equal(horses, PlayerPrefs.GetInt("UnlockedHorses"));
		Assert.Equal(horses, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat));
		Assert.Equal(themes, PlayerPrefs.GetInt("UnlockedThemes"));
		Assert.Equal(themes, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme));
	}

	[Fact]
	public void A_failed_purchase_queries_the_inventory_again()
	{
		Load("Splash");
		GoogleIABManager.purchaseFailed("declined", 1);
		// One query runs at load and the failure adds a second.
		Assert.Equal(2, Count("queryInventorySucceededEvent"));
	}

	[Fact]
	public void The_SKU_holder_is_found_with_its_list()
	{
		Load("Splash");
		Assert.Equal("OBMENOInApps", OBMENOInApps.Instance.name);
		Assert.Equal(Skus, OBMENOInApps.Instance.allSkus);
	}

	[Fact]
	public void Loading_loads_the_scene_named_in_LevelToLoad()
	{
		PlayerPrefs.SetString("LevelToLoad", "LevelFail");
		Load("Loading");
		Assert.Equal("LevelFail", Application.loadedLevelName);
	}
}
