/*
 * Creates a top banner and an interstitial at start, and shows the interstitial as soon as it
 * loads. Other scripts show or hide the banner by setting static flags that Update consumes.
 * Closing an interstitial destroys it and loads another, and OnDestroy unsubscribes and
 * destroys both ad objects.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour {
	/// <summary>
	/// These are one-shot requests polled by Update. Each is cleared before it acts, so one set
	/// shows or hides the banner once.
	/// </summary>
	public static bool showInterstitialAd;
	public static bool showBannerAd;
	public static bool hideBannerAd;

	public Text textStatus;
	InterstitialAd interstitial;
	BannerView bannerView;
	
	void Start()
	{
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Top);
		AdRequest bannerRequest = new AdRequest.Builder().Build();
		bannerView.LoadAd(bannerRequest);
		
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		interstitial.AdLoaded += HandleAdLoaded;
		interstitial.AdClosed += HandleInterstitialAdClosed;
		
		AdRequest interstitialRequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(interstitialRequest);
	}
	
	void Update()
	{
		if(showBannerAd)
		{
			print("---new banner ad show");
			showBannerAd = false;
			bannerView.Show();
		}
		
		if(hideBannerAd)				
		{
			print("---new banner ad hide");
			hideBannerAd = false;
			bannerView.Hide();
		}		
	}
	
	/// <summary>
	/// Runs when the interstitial finishes loading, so it appears with no other trigger; textStatus
	/// must be assigned in the scene.
	/// </summary>
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		textStatus.text = "Interstitial Ad Loaded";
		interstitial.Show();
	}
	
	public void HandleInterstitialAdClosed(object sender, System.EventArgs args)
	{
		print ("--HandleInterstitialAdClosed event received.");
		textStatus.text = "Interstitial Ad Closed Creating new";
		
		interstitial.AdClosed -= HandleInterstitialAdClosed;
		interstitial.Destroy();
		
		createNewInterstitialAd();
		
	}
	
	private void createNewInterstitialAd()
	{
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		interstitial.AdClosed += HandleInterstitialAdClosed;
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	
	void OnDestroy()
	{
		print("Destroy interstitial");
		if(interstitial != null)
		{
			interstitial.AdLoaded -= HandleAdLoaded;
			interstitial.Destroy();
		}
		
		if(bannerView != null)
		{
			bannerView.Destroy();			
		}

	}	
}
