// Stand-in for the mobile ads plugin's public classes: BannerView and InterstitialAd drive the
// plugin's client interfaces, and DeviceAdClient stands in for the ad network's device side. It
// keeps state only, shows nothing and calls no network.
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public readonly List<string> TestDevices = new List<string> ();

		public class Builder
		{
			readonly AdRequest request = new AdRequest ();

			public Builder AddTestDevice (string deviceId)
			{
				request.TestDevices.Add (deviceId);
				return this;
			}

			public AdRequest Build () => request;
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client = new DeviceAdClient ();

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request) => client.LoadAd (request);
		public void Show () => client.ShowBannerView ();
		public void Hide () => client.HideBannerView ();
		public void Destroy () => client.DestroyBannerView ();
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client = new DeviceAdClient ();

		public InterstitialAd (string adUnitId)
		{
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request) => client.LoadAd (request);
		public bool IsLoaded () => client.IsLoaded ();
		public void Show () => client.ShowInterstitial ();
		public void Destroy () => client.DestroyInterstitial ();
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	internal class DeviceAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		internal static DeviceAdClient LastBanner, LastInterstitial;
		internal bool Created, Loaded, Shown, Destroyed;
		internal int Shows;

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			LastBanner = this;
			Created = true;
		}

		public void CreateInterstitialAd (string adUnitId)
		{
			LastInterstitial = this;
			Created = true;
		}

		/// <summary>
		/// Loading succeeds at once whenever a create call has run. The plugin's real clients load
		/// asynchronously over the network and report success or failure through events.
		/// </summary>
		public void LoadAd (AdRequest request) => Loaded = Created;
		public bool IsLoaded () => Loaded;
		public void ShowBannerView () => Show ();
		public void HideBannerView () => Shown = false;
		public void ShowInterstitial () => Show ();
		public void DestroyBannerView () => Destroy ();
		public void DestroyInterstitial () => Destroy ();
		public void SetInAppPurchaseParams (IInAppPurchaseListener listener, string androidPublicKey) { }

		void Show ()
		{
			Shown = Loaded;
			Shows += Loaded ? 1 : 0;
		}

		void Destroy ()
		{
			Created = Loaded = Shown = false;
			Destroyed = true;
		}
	}
}
