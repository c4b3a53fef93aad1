using UnityEngine;
using GoogleMobileAds.Api;
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(Type type){}
}

public class AdMob : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;

	public string myIDBaner;
	public string myIDInterstitial;

	private bool isBanner = false;
	private bool isInterstitial = false;
	private bool isInterstitialExist = false;

	private int heightBanner = 0;
	private int wightBanner = 0;

	void Awake ()
	{
		if (Screen.dpi <= 400){
			heightBanner = 32;
			wightBanner = 280;
		}
		if (Screen.dpi > 400 && Screen.dpi <= 720){
			heightBanner = 50;
			wightBanner = 320;
		}
		if (Screen.dpi > 720){
			heightBanner = 90;
			wightBanner = 728;
		}
	}

	public void RequestBanner()
	{
		#if UNITY_ANDROID
				string adUnitId = myIDBaner;
		#elif UNITY_IPHONE
				string adUnitId = myIDBaner;
		#else
				string adUnitId = "unexpected_platform";
		#endif

		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.BottomLeft);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void RequestInterstitial()
	{
		#if UNITY_ANDROID
				string adUnitId = myIDInterstitial;
		#elif UNITY_IPHONE
				string adUnitId = myIDInterstitial;
		#else
				string adUnitId = "unexpected_platform";
		#endif
 
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);

		isInterstitialExist = true;
	}

	private AdRequest createAdRequest ()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
				.Build();
	}

	public void ShowInterstitial(bool show)
	{
		if (show == true){
			if (interstitial.IsLoaded()){
				interstitial.Show();
				isInterstitial = true;
			}else{
				isInterstitial = true;
			}
		}
	}

	public void SchowBaner(bool show)
	{
		if (show == true){
			bannerView.Show();
			isBanner = true;
		}else{
			bannerView.Hide();
			isBanner = false;
		}
	}

	public void BanerDestroy()
	{
		isBanner = false;
		bannerView.Destroy();
	}
	
	public void InterstitialDestroy()
	{
		isInterstitial = false;
		isInterstitialExist = false;
		interstitial.Destroy();
	}

	public bool BannerOn()
	{
		return isBanner;
	}
	
	public bool InterstitialOn()
	{
		return isInterstitial;
	}

	public bool InterstitialExist()
	{
		return isInterstitialExist;
	}
} //END OF CLASS ///////////////
