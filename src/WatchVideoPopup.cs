/*
 * Popup offering one item for a rewarded video. Start shows the texture and label that the store
 * or the surprise box left on InAppPurchases. The buttons lead to the ad, the store, the full
 * purchase or a cancel.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel
{
    public UITexture itemToUnlockTexture;
    public UILabel itemToUnloclText;
    void Start()
    {
        itemToUnlockTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
        itemToUnlockTexture.MakePixelPerfect();
        // MakePixelPerfect sizes the widget to its texture, then the image is scaled to 70% of
        // that size, with the z scale set to 0.
        itemToUnlockTexture.transform.localScale = new Vector3(itemToUnlockTexture.transform.localScale.x * 0.7f, itemToUnlockTexture.transform.localScale.y * 0.7f, 0f);
        itemToUnloclText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
        
    }

    public void OnWatchVideoButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
    }

    public void OnStoreButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }

    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<InAppPurchases>.Instance.purchaseEverything();
        GameNavigationController.Instance.PopMenu();
    }

    public void OnCancelButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        // The broadcast tells a listening surprise box to clear its click flag, so a later reward
        // does not advance that box's saved index.
        NGUITools.Broadcast("ToggleSurprizeBoxClicked");
        GameNavigationController.Instance.PopMenu();
    }
}
