/*
 * Fallback popup with two choices: buy everything through InAppPurchases and close, or just close.
 * Both choices play the click sound and pop the panel.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel
{
    void Start()
    {
    }

    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<InAppPurchases>.Instance.purchaseEverything();
        GameNavigationController.Instance.PopMenu();
    }

    public void OnOKButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }
}
