// Stand-in for the Google Mobile Ads SDK: an interstitial and its request. A request loads at once;
// showing prints that the interstitial was shown.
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

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// An interstitial is shown once; the next one needs a new request.
		/// </summary>
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine("ad: interstitial shown (" + adUnitId + ")");
		}
	}
}
