// Stand-ins for the Unity Ads and Google Mobile Ads services: no network, they only say what they show.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }

		/// <summary>
		/// Any placement is ready right after Initialize here, while Unity Ads waits for that
		/// placement's ad to load.
		/// </summary>
		public static bool IsReady(string placementId) => initialized;

		public static void Show(string placementId) { Console.WriteLine("ad " + placementId + " shown"); }
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) { }

		public void Show() { Console.WriteLine("banner shown"); }

		public void Hide() { Console.WriteLine("banner hidden"); }
	}
}
