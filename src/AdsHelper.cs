using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Requests one bottom banner at start and shows a cached Chartboost interstitial when asked.
/// </summary>
public class AdsHelper : MonoBehaviour
{
    BannerView bannerView;
    // Use this for initialization
    void Start()
    {
        requestBanner();
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }

    /// <summary>
    /// When nothing is cached, this only starts caching, so the current call shows nothing and a
    /// later call may succeed.
    /// </summary>
    public void showInterstitial()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    private void requestBanner()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
        // Any earlier banner is destroyed first so a repeat request leaves only one on screen.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load the banner with the request.
        bannerView.LoadAd(CreateAdRequest());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Targeting values here are sent with every banner request.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
        .AddTestDevice("SIMULATOR")
        .AddKeyword("game")
        .SetGender(Gender.Male)
        .SetBirthday(new DateTime(1985, 1, 1))
        .TagForChildDirectedTreatment(false)
        .AddExtra("color_bg", "9B30FF")
        .Build();
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }


}
