/*
 * Client interfaces for mobile ads. An ad loader loads a request and raises an event for a failure
 * or for a loaded custom native template. A template client exposes that template's assets. An
 * interstitial client is created with an ad unit id, loads, reports whether it is loaded, shows
 * and is destroyed, raising lifecycle events. The SDK is initialized with an app id.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}

	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId();
		/// <summary>
		/// Assets are looked up by name: image assets come back as raw bytes, text assets as
		/// strings from GetText.
		/// </summary>
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		/// <summary>
		/// Takes the name of the asset that was clicked.
		/// </summary>
		void PerformClick(string assetName);
		void RecordImpression();
	}

	public interface IInterstitialClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}

	public interface IMobileAdsClient
	{
		void Initialize(string appId);
	}
}
