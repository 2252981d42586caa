/*
 * Main menu. On start it hides the banner, logs the screen view and plays the menu music. Its
 * buttons play a click and push the privacy, selection, daily-bonus or rate-us panels, or show
 * more apps.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
    public GameObject musicOn;
    public GameObject musicOff;
    void Start()
    {
        AdvertisementManager.Instance.HideBannerAd();
        GoogleAnalytics.LogScreenView("MainMenu Screen");
        Singleton<SoundManager>.Instance.PlayMenuBackgroundSound(Singleton<SoundManager>.Instance.menuBGSound);
    }

    public void OnClickPrivacyPolicy()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
    }

    public void OnClickPlay()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }

    public void OnClickMoreGames()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<GameManager>.Instance.ShowMoreApps();
    }

    public void OnClickDailyBonusBtn()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopUp);
    }

    public void OnClickFeedBack()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPopUp);
    }

    /// <summary>
    /// The global AudioListener.volume is the only state. At 0 it goes to 1, and any other value
    /// goes to 0. The icons change only here, so their first state comes from the scene.
    /// </summary>
    public void SoundOnBtnCallBack()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        if (AudioListener.volume == 0)
        {

            AudioListener.volume = 1;
            musicOff.SetActive(false);
            musicOn.SetActive(true);

        }
        else
        {
            AudioListener.volume = 0;
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }
    }
}
