// Stands in for the Google Mobile Ads plug-in (GoogleMobileAds.Api, AdMob): no ad service is
// reached. A request loads at once (a rewarded video's only with an ad unit id), a shown ad is
// printed and unloaded, and a rewarded video is watched to the end.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top }

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) => Console.WriteLine("AdMob banner loaded");
		public void Show() => Console.WriteLine("AdMob banner shown");
		public void Hide() => Console.WriteLine("AdMob banner hidden");
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			Console.WriteLine("AdMob interstitial shown");
		}
	}

	public class Reward : EventArgs { }

	public class RewardBasedVideoAd
	{
		internal static RewardBasedVideoAd instance = new RewardBasedVideoAd();
		bool loaded;

		public static RewardBasedVideoAd Instance => instance;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) => loaded = adUnitId != null;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			Console.WriteLine("AdMob rewarded video shown");
			OnAdRewarded?.Invoke(this, new Reward());
		}
	}
}
