// Plain stand-in for Unity Ads: no ad network is reached; showing an ad only prints it.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() { Console.WriteLine("Unity Ads ad shown"); }
	}
}
