/*
 * Menu panel that picks one of three activities. On open it hides the banner and shows the
 * main-menu ad. Each button plays the click sound, brings the banner back and pushes its own panel
 * onto the navigation stack.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{
    void Start()
    {
        // The banner stays hidden only while this screen is up, because each button handler shows
        // it again before leaving.
        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
        GoogleAnalytics.LogScreenView("Selecton Screen");
    }

    public void OnDressupButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        AdvertisementManager.Instance.ShowBannerAd();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DressUpPanel);
    }

    public void OnKitchenButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        AdvertisementManager.Instance.ShowBannerAd();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.BurgurMakingPanel);
    }
    
    public void OnServingButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        AdvertisementManager.Instance.ShowBannerAd();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ServingPanel);
    }
}
