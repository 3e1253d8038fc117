/*
 * Keeps one interstitial ready and one banner shared across all instances. Awake makes the newest
 * object Instance and requests an interstitial; ShowInterstitial shows it only once it has loaded
 * and then requests the next. The static banner is created and loaded on its first show and reused
 * afterwards, and HideBanner before any show does nothing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {

	// Google's published test ad units.
	public string InterstitialId="ca-app-pub-3940256099942544/1033173712";
	public string BannerId="ca-app-pub-3940256099942544/6300978111";
	InterstitialAd interstitial;
	// The banner's view stays on screen across levels, so it outlives this object.
	static BannerView banner;

	private static AdsManager instance=null;

	public static AdsManager Instance
	{
		get{return instance;}
	}
	void Awake ()
	{
		instance=this;
		RequestInterstitial();
	}

	void RequestInterstitial()
	{
		interstitial=new InterstitialAd(InterstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}

	public void ShowBannerAtTop()
	{
		if(banner==null)
		{
			banner=new BannerView(BannerId,AdSize.Banner,AdPosition.Top);
			banner.LoadAd(new AdRequest.Builder().Build());
		}
		banner.Show();
	}

	public void HideBanner()
	{
		if(banner!=null)
		{
			banner.Hide();
		}
	}
}
