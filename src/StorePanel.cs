/*
 * Store panel offering three ingredient categories and an unlock-everything purchase. Start
 * fetches the categories from the game manager in a fixed order. It greys out and disables the
 * watch-video button of any category already unlocked, and greys the buy button once everything is
 * owned. A category click closes the panel; if the category is still locked, it records the item,
 * label and texture on InAppPurchases before showing a rewarded ad.
 */
using System.Collections.Generic;
using UnityEngine;

public class StorePanel : BasePanel
{
    public Texture[] itemsTextures;
    public UITexture[] watchVideoButtons;
    /// <summary>
    /// Created in Awake so it exists before Start fills it. Index i lines up with
    /// watchVideoButtons[i] and itemsTextures[i].
    /// </summary>
    private List<BaseItem> categoriesList;
    public UIButton buyButton;

    public Texture watchButtonGreyed;

    public Texture buyButtonGreyed;

    void Awake()
    {
        categoriesList = new List<BaseItem>();
    }

    void Start()
    {
        GoogleAnalytics.LogScreenView("StoreScreen");
        // The keys Veggies, Egg and Bacon must exist in the dictionary, or the lookup throws
        // KeyNotFoundException.
        categoriesList.Add(Singleton<GameManager>.Instance.categoriesDictionary["Veggies"]);
        categoriesList.Add(Singleton<GameManager>.Instance.categoriesDictionary["Egg"]);
        categoriesList.Add(Singleton<GameManager>.Instance.categoriesDictionary["Bacon"]);

        for (int i = 0; i < categoriesList.Count; i++)
        {
            if (!categoriesList[i].isLocked)
            {
                watchVideoButtons[i].mainTexture = watchButtonGreyed;
                watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
            }
        }

        if (Singleton<InAppPurchases>.Instance.EverythingUnlocked)
        {
            buyButton.isEnabled = false;
            buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
        }
    }

    public void OnCategoryOneClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        // The panel is popped whether or not the category is locked, so clicking an unlocked
        // category just closes the store.
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[0].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Veggies Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[0];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[0];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnCategoryTwoClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[1].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[1];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[1];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnCategoryThreeClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[2].isLocked)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[2];
            Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[2];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnUnlockEverythingClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
        // The purchase is started after the panel has already been popped.
        Singleton<InAppPurchases>.Instance.purchaseEverything();
    }

    public void OnCloseButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PopMenu();
    }

    public void OnRestoreButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        // Unlike the other buttons, restore leaves the store open.
        Singleton<InAppPurchases>.Instance.restorePurchases();
    }
}
