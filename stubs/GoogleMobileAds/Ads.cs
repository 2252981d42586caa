// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network is reached. Loads
// succeed, showing an ad writes a line, and a rewarded video that is shown pays through its
// rewarded event. With ADMOB_VIDEO_NO_FILL=1 a rewarded-video load fails for want of fill.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs { }

    public class CustomNativeTemplateAd { }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        // A loaded banner shows itself.
        public void LoadAd(AdRequest request) { Show(); }
        public void Show() { Debug.Log("AdMob: banner " + adUnitId + " shown"); }
        public void Hide() { Debug.Log("AdMob: banner " + adUnitId + " hidden"); }
        public void Destroy() { Debug.Log("AdMob: banner " + adUnitId + " destroyed"); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("AdMob: interstitial " + adUnitId + " shown");
            // This stub raises OnAdClosed at once inside Show; the SDK raises it only when the
            // player closes the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        string adUnitId;
        bool loaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        internal static void Reset() { instance = null; }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = Environment.GetEnvironmentVariable("ADMOB_VIDEO_NO_FILL") != "1";
            if (!loaded)
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("AdMob: rewarded video " + adUnitId + " watched");
            // This stub pays and closes at once inside Show, with a Reward that has no type or
            // amount; the SDK does both when the video ends.
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
