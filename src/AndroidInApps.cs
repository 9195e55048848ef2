/*
 * Connects the game to Google Play billing through the Prime31 plugin and turns owned products
 * into saved PlayerPrefs unlocks. Start stores itself in the static obj, initialises billing,
 * hooks four manager events and asks for the inventory of the four product IDs. A fresh purchase
 * and each owned purchase in a successful inventory reply set the same keys: NoAdsDone, which
 * GameConfigs reads to skip ads; UnlockedHorses and UnlockedThemes, which the lock screens read;
 * and the GlobalVariables enable counters. A failed purchase starts a new inventory query.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class AndroidInApps : MonoBehaviour
{
	public static AndroidInApps obj;
	
	// Use this for initialization
	void Start ()
		
	{
		obj = this;
		
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		Prime31.GoogleIAB.init(key);
		
		// Handlers are attached after init and before queryInventory, so they are in place when
		// the inventory reply arrives.
		Prime31.GoogleIABManager.purchaseSucceededEvent +=	purchaseSucceededEvent;
		Prime31.GoogleIABManager.purchaseFailedEvent +=	purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventorySucceededEvent +=	queryInventorySucceededEvent;
		Prime31.GoogleIABManager.queryInventoryFailedEvent +=	queryInventoryFailedEvent;
		
		
		var skus = new string[] {
			"com.angryhorse.noads",
			"com.angryhorse.unlockhorses",
			"com.angryhorse.unlocklevels",
			"com.angryhorse.unlockall"};
		Prime31.GoogleIAB.queryInventory( skus );
		
		
	}
	void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
	{
		if (purchase.productId == "com.angryhorse.noads") {
			
			PlayerPrefs.SetInt("NoAdsDone",1);
		}
		if (purchase.productId == "com.angryhorse.unlockhorses") {
			// 5 is the count at which CheckHorseLocks hides all four horse locks, Lock2 to Lock5.
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,GlobalVariables.g_iTotalGoatCharacters);
			PlayerPrefs.SetInt("UnlockedHorses",5);
		}
		
		if (purchase.productId == "com.angryhorse.unlocklevels") {
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme,GlobalVariables.g_iTotalThemes);
			// CheckLockTheme unlocks both themes only when this value is exactly 3, so it must
			// stay 3.
			PlayerPrefs.SetInt("UnlockedThemes",3);
		}
		
		
		// The bundle sets the same four keys as the horse and level products combined.
		if (purchase.productId == "com.angryhorse.unlockall") {
			PlayerPrefs.SetInt("UnlockedThemes",3);
			PlayerPrefs.SetInt("UnlockedHorses",5);
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,GlobalVariables.g_iTotalGoatCharacters);
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme,GlobalVariables.g_iTotalThemes);
		}
	}
	
	
	void purchaseFailedEvent( string error, int errorCode )
	{
		var skus = new string[] {
			"com.angryhorse.noads",
			"com.angryhorse.unlockhorses",
			"com.angryhorse.unlocklevels",
			"com.angryhorse.unlockall"};
		// Re-querying lets queryInventorySucceededEvent grant anything the store still lists as
		// owned.
		Prime31.GoogleIAB.queryInventory( skus );
		
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Setting a key again with the same value changes nothing, so each inventory reply only
		// re-applies unlocks and never removes one.
		foreach (GooglePurchase currPurchase in purchases)
		{
			if (currPurchase.productId == "com.angryhorse.noads") {
				
				PlayerPrefs.SetInt("NoAdsDone",1);
			}
			if (currPurchase.productId == "com.angryhorse.unlockhorses") {
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,GlobalVariables.g_iTotalGoatCharacters);
				PlayerPrefs.SetInt("UnlockedHorses",5);
			}
			
			if (currPurchase.productId == "com.angryhorse.unlocklevels") {
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme,GlobalVariables.g_iTotalThemes);
				PlayerPrefs.SetInt("UnlockedThemes",3);
			}
			
			
			if (currPurchase.productId == "com.angryhorse.unlockall") {
				PlayerPrefs.SetInt("UnlockedThemes",3);
				PlayerPrefs.SetInt("UnlockedHorses",5);
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,GlobalVariables.g_iTotalGoatCharacters);
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme,GlobalVariables.g_iTotalThemes);
			}
			
		}
		
	}
	
	
}
