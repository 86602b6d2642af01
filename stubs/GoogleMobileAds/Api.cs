/*
 * Stand-in for the Google Mobile Ads plugin's API (not the plugin, and no ad service or network): each
 * call prints what the plugin would do. An interstitial loads at once; the user closing the one that
 * is shown is the host's, through InterstitialAd.CloseShown.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			Console.WriteLine("ads: banner made at the " + position);
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("ads: banner loaded"); }
		public void Show() { Console.WriteLine("ads: banner shown"); }
		public void Hide() { Console.WriteLine("ads: banner hidden"); }
		public void Destroy() { Console.WriteLine("ads: banner destroyed"); }
	}

	public class InterstitialAd
	{
		static int count;
		static InterstitialAd shown;
		int number = ++count;

		public event EventHandler AdLoaded;
		public event EventHandler AdClosed;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Print("loaded");
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			shown = this;
			Print("shown");
		}

		public void Destroy()
		{
			if (shown == this)
				shown = null;
			Print("destroyed");
		}

		// The user closes the interstitial that is shown; false when none is.
		public static bool CloseShown()
		{
			InterstitialAd ad = shown;
			shown = null;
			if (ad != null && ad.AdClosed != null)
				ad.AdClosed(ad, EventArgs.Empty);
			return ad != null;
		}

		void Print(string what)
		{
			Console.WriteLine("ads: interstitial " + number + " " + what);
		}
	}
}
