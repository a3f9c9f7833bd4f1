using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The scene's ads component. Start requests an interstitial; ShowInterstitial shows it once it has
/// loaded and requests the next one.
/// </summary>
public class GoogleMobileAdsImplement : MonoBehaviour {

	public string interstitialAdUnitId;

	InterstitialAd interstitial;

	void Start () {
		RequestInterstitial();
	}

	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		if(interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}
}
