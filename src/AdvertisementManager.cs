/*
 * Drives Google Mobile Ads banner, interstitial and rewarded-video calls, keeping two flags in
 * PlayerPrefs. Start reads the ad-unit ids, fetches the shared rewarded-video instance that ShowAd
 * uses, and loads the first ads, so it must run before a video is asked for. A rewarded video is
 * loaded even in ads-free mode; the banner and interstitial are loaded only outside it.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public enum eAdsLoop
{
    MAINMENU,
    GAMEOVER,
    INCENTIVIZED
}

/// <summary>
/// Banner, interstitial and rewarded-video ads. A watched video broadcasts RewardUser; each ad shown
/// is followed by loading the next.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager>
{
    public string bannerAdUnitId;
    public string interstitialAdUnitId;
    public string rewardedVideoAdUnitId;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Stored as 1 or 0 under "firstSessionPlayed". Any nonzero value reads true, and a missing key
    /// reads false.
    /// </summary>
    public bool firstSessionPlayed
    {
        set
        {
            PlayerPrefs.SetInt("firstSessionPlayed", (value == true) ? 1 : 0);
        }
        get
        {
            return (PlayerPrefs.GetInt("firstSessionPlayed", 0) == 0) ? false : true;
        }
    }

    /// <summary>
    /// Set once everything is bought: no banner or interstitial is shown after that.
    /// </summary>
    public bool isAdsFree
    {
        set
        {
            PlayerPrefs.SetInt("isAdsFree", (value == true) ? 1 : 0);
        }
        get
        {
            // Same 1/0 scheme under "isAdsFree", so the choice outlives the session.
            return (PlayerPrefs.GetInt("isAdsFree", 0) == 0) ? false : true;
        }
    }

    void Start()
    {
        // Handlers attach before the first load, so a load that fails at once is still logged.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        RequestRewardBasedVideo();

        if (!isAdsFree)
        {
            // Left null in ads-free mode; ShowBannerAd and HideBannerAd test for that.
            bannerView = new BannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest.Builder().Build());
            RequestInterstitial();
        }
    }

    private void RequestInterstitial()
    {
        // Each call makes a new object with its own closed handler, so each close loads the next.
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    private void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedVideoAdUnitId);
    }

    public void ShowBannerAd()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    public void HideBannerAd()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    /// <summary>
    /// An interstitial for MAINMENU and GAMEOVER, the rewarded video for INCENTIVIZED. With no video
    /// loaded, the player is asked to try later.
    /// </summary>
    public void ShowAd(eAdsLoop adsLoop)
    {
        if (adsLoop == eAdsLoop.INCENTIVIZED)
        {
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
            }
            else
            {
                // The try-later popup opens over the current panel while a new load starts, so a
                // later try may find a video.
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TryLaterVideoPopUp);
                RequestRewardBasedVideo();
            }
        }
        else if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    /// <summary>
    /// Ends banner and interstitial ads for good.
    /// </summary>
    public void SetAdsFreeModeEnabled()
    {
        isAdsFree = true;
        if (bannerView != null)
        {
            bannerView.Hide();
            bannerView.Destroy();
            bannerView = null;
        }
        if (interstitial != null)
        {
            interstitial.Destroy();
            interstitial = null;
        }
    }

    void HandleInterstitialClosed(object sender, EventArgs args)
    {
        RequestInterstitial();
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward reaches game code only as a RewardUser message that NGUI broadcasts by name.
        NGUITools.Broadcast("RewardUser");
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Rewarded video failed to load: " + args.Message);
    }
}
