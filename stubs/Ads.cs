// Stand-in for the two ad SDKs the game calls (GoogleMobileAds.Api for the banner, ChartboostSDK for
// interstitials): no ad service is reached. A banner's load always succeeds; an interstitial is cached
// at once and its showing is printed.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public enum Gender { Male }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public void Destroy()
        {
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost: interstitial shown");
            cached.Remove(location);
        }
    }
}
