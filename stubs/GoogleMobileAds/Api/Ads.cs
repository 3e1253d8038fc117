// Stand-in for the Google Mobile Ads Unity plugin, not the plugin: no ad network can be reached here,
// so a request loads a blank placeholder ad, and showing or hiding one prints what the player would see.
using System;

namespace GoogleMobileAds.Api
{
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

	public class AdSize
	{
		public static readonly AdSize Banner=new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class BannerView
	{
		AdPosition position;
		bool loaded;

		public BannerView(string adUnitId,AdSize adSize,AdPosition position)
		{
			this.position=position;
		}

		public void LoadAd(AdRequest request)
		{
			loaded=true;
		}

		public void Show()
		{
			if(loaded)
			{
				Console.WriteLine("banner ad shown at "+position);
			}
		}

		public void Hide()
		{
			Console.WriteLine("banner ad hidden");
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		/// <summary>
		/// Loaded at once here, whereas the plugin loads later, over the network.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded=true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if(loaded)
			{
				loaded=false;
				Console.WriteLine("interstitial ad shown");
			}
		}
	}
}
