// Plain stand-in for the Prime31 Google billing and AdMob plug-ins. Nothing reaches a store or an
// ad network: the billing answers unpaid (no purchases) and the ad is only printed.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	public static class GoogleIAB
	{
		static bool initialized;

		public static void init(string key) { initialized = true; }

		public static void queryInventory(string[] skus)
		{
			GoogleIABManager.inventoryQueried(initialized, skus);
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;

		internal static void inventoryQueried(bool initialized, string[] skus)
		{
			if (!initialized) { Raise(queryInventoryFailedEvent, "billing not initialized"); return; }
			var infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus) infos.Add(new GoogleSkuInfo { productId = sku });
			Raise(queryInventorySucceededEvent, new List<GooglePurchase>(), infos);
		}

		/// <summary>Only a test calls this: the stand-in never sells anything by itself.</summary>
		public static void purchaseSucceeded(GooglePurchase purchase) { Raise(purchaseSucceededEvent, purchase); }

		public static void purchaseFailed(string error, int errorCode) { Raise(purchaseFailedEvent, error, errorCode); }

		/// <summary>Calls each listener whose component is still alive, as a scene load ends the old ones.</summary>
		static void Raise(Delegate handlers, params object[] args)
		{
			if (handlers == null) return;
			foreach (Delegate d in handlers.GetInvocationList())
			{
				if (d.Target is UnityEngine.Object o && o == null) continue;
				try { d.DynamicInvoke(args); }
				catch (TargetInvocationException e) { throw e.InnerException; }
			}
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			foreach (object item in (System.Collections.IEnumerable)obj)
			{
				var fields = new List<string>();
				foreach (FieldInfo f in item.GetType().GetFields()) fields.Add(f.Name + ": " + f.GetValue(item));
				Console.WriteLine(item.GetType().Name + " { " + string.Join(", ", fields) + " }");
			}
		}
	}

	public static class AdMobAndroid
	{
		static bool ready;

		public static void requestInterstital(string adUnitId)
		{
			Console.WriteLine("AdMob interstitial requested: " + adUnitId);
			ready = true;
		}

		public static bool isInterstitalReady() { return ready; }

		public static void displayInterstital()
		{
			Console.WriteLine("AdMob interstitial shown");
			ready = false;
		}
	}
}
