/*
 * Connects the game to the Unibill store and applies purchase and reward unlocks to GameManager's
 * item collections. Start subscribes the handlers and initialises billing, and a successful or
 * partly successful init restores earlier transactions. A completed purchase of the everything SKU
 * unlocks every item in every dictionary, and any completed purchase sets the category flags,
 * enables ad-free mode and persists EverythingUnlocked. RewardUser separately unlocks the single
 * item placed in itemToUnlock, a field group the daily bonus code also fills with a name and
 * texture.
 */
using UnityEngine;

public class InAppPurchases : Singleton<InAppPurchases> {

    /// <summary>
    /// Stored as 1 or 0; a missing key reads as false, and the setter does not call Save, so
    /// callers save afterwards.
    /// </summary>
    public bool EverythingUnlocked {
        set {
            PlayerPrefs.SetInt("EverythingUnlocked", (value == true ? 1 : 0));
        }
        get {
            return (PlayerPrefs.GetInt("EverythingUnlocked", 0) == 0 ? false : true);
        }
    }

    /// <summary>
    /// Set by RewardUser and read four seconds later by UnlockCategoryItems, so a second reward
    /// within that delay replaces the value both broadcasts send.
    /// </summary>
    private int categoryIndex;

    /// <summary>
    /// Compared with the purchased item id in OnPurchaseComplete, so it must equal the id in the
    /// Unibill inventory for the unlock branch to run.
    /// </summary>
    public const string SKU_PURCHASE_EVERYTHING = "iap_all_g149";

    public Texture itemToUnlockTexture;
    public BaseItem itemToUnlock;
    public string itemToUnlockText = string.Empty;
    #region InitializeStore

    void Start() {
        // Without the inventory resource the object deactivates before any handler is subscribed,
        // so none of the purchase callbacks run.
        if (null == Resources.Load("unibillInventory.json")) {
            Debug.LogError("You must define your purchasable inventory within the inventory editor!");
            gameObject.SetActive(false);

            return;
        }

        // Handlers are attached before Initialise so the readiness callback that follows has a
        // receiver.
        Unibiller.onBillerReady += OnBillerReady;
        Unibiller.onTransactionsRestored += OnTransactionsRestored;
        Unibiller.onPurchaseCompleteEvent += OnPurchaseComplete;
        Unibiller.onPurchaseFailed += OnPurchaseFailed;
        Unibiller.onPurchaseRefunded += OnPurchaseRefunded;

        Unibiller.Initialise();
    }

    void OnDisable() {
    }

    void OnBillerReady(UnibillState state) {
        switch (state) {
            case UnibillState.SUCCESS:
                Debug.Log("Unibill Init SUCCESS");
                // Both success states restore earlier transactions; a critical error only logs.
                Unibiller.restoreTransactions();
                break;
            case UnibillState.SUCCESS_WITH_ERRORS:
                Debug.Log("Unibill Init SUCCESS with ERRORS");
                Unibiller.restoreTransactions();
                break;
            case UnibillState.CRITICAL_ERROR:
                Debug.Log("Unibill Init ERROR");
                break;
        }
    }

    void OnPurchaseCancelled(PurchasableItem purchase) {
		Debug.Log("Unibill OnPurchaseCancelled : " + purchase.Id);
    }

    void OnPurchaseFailed(Unibill.PurchaseFailedEvent purchase) {
        Debug.Log("Unibill OnPurchaseFailed : " + purchase.PurchasedItem.Id);
    }

    void OnPurchaseRefunded(PurchasableItem purchase) {
        Debug.Log("Unibill OnPurchaseRefunded : " + purchase.Id);
    }

    void OnTransactionsRestored(bool isRestored) {
        bool success = true;

        if (isRestored != success) {
            Debug.Log("Unibill OnTransactionsRestored FAILED");
        }
        else if (isRestored == success) {
            Debug.Log("Unibill OnTransactionsRestored SUCCESS");
        }
    }
    #endregion
    void OnPurchaseComplete(Unibill.PurchaseEvent purchase) {

        Debug.Log("Unibill OnPurchaseComplete : " + purchase.PurchasedItem.Id);
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratsPopup);
        // Only the everything SKU unlocks items here; other ids fall through to the shared steps
        // below.
        switch (purchase.PurchasedItem.Id) {
            case SKU_PURCHASE_EVERYTHING:
                GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_IAP, Constants.GA_ACTION_TYPE_IAP_SUCCESS, SKU_PURCHASE_EVERYTHING, 0);
                foreach (string key in GameManager.Instance.saucesDictionary.Keys) {
                    GameManager.Instance.saucesDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.letuceDictionary.Keys) {
                    GameManager.Instance.letuceDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.cheeseDictionary.Keys) {
                    GameManager.Instance.cheeseDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.pattiesDictionary.Keys) {
                    GameManager.Instance.pattiesDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.veggiesDictionary.Keys) {
                    GameManager.Instance.veggiesDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.eggsDictionary.Keys) {
                    GameManager.Instance.eggsDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.baconsDictionary.Keys) {
                    GameManager.Instance.baconsDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.capsDictionary.Keys) {
                    GameManager.Instance.capsDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.fullDressDictionary.Keys) {
                    GameManager.Instance.fullDressDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.hairDictionary.Keys) {
                    GameManager.Instance.hairDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.scarfDictionary.Keys) {
                    GameManager.Instance.scarfDictionary[key].isLocked = false;
                }
                foreach (string key in GameManager.Instance.shoeDictionary.Keys) {
                    GameManager.Instance.shoeDictionary[key].isLocked = false;
                }
                break;
            default:
                break;
        }

        // Notify the UI components of the unlocked packs
        NGUITools.Broadcast("UpdateUIChanges");

        // These flags, ad-free mode and EverythingUnlocked are set after the switch, so they apply
        // to any completed purchase id, and the single Save below persists them.
        GameManager.Instance.isCategoryOneUnlocked = true;
        GameManager.Instance.isCategoryTwoUnlocked = true;
        GameManager.Instance.isCategoryThreeUnlocked = true;

        AdvertisementManager.Instance.SetAdsFreeModeEnabled();
        EverythingUnlocked = true;
        PlayerPrefs.Save();
    }

    #region PurchaseProduct
    public void purchaseEverything() {
        Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById(SKU_PURCHASE_EVERYTHING));
    }
    #endregion

    public void restorePurchases() {
        Unibiller.restoreTransactions();
    }

    /// <summary>
    /// Unlocks itemToUnlock, refreshes the UI and shows the Congratulations panel; names Category5,
    /// Category6 and Category7 additionally map to category indexes 1, 2 and 3.
    /// </summary>
    public void RewardUser() {
        if (itemToUnlock != null)
            itemToUnlock.isLocked = false;
        NGUITools.Broadcast("UpdateUIChanges");
        // The name checks read itemToUnlock outside the null check above, so it must be set before
        // this call. Example: Category6 sets categoryIndex 2 and isCategoryTwoUnlocked, and four
        // seconds later UnlockCategoryItems broadcasts UnlockCategory with 2.
        if (itemToUnlock.itemName == "Category5") {
            categoryIndex = 1;
            Invoke("UnlockCategoryItems", 4f);
            GameManager.Instance.isCategoryOneUnlocked = true;
        } else if (itemToUnlock.itemName == "Category6") {
            categoryIndex = 2;
            Invoke("UnlockCategoryItems", 4f);
            GameManager.Instance.isCategoryTwoUnlocked = true;
        } else if (itemToUnlock.itemName == "Category7") {
            categoryIndex = 3;
            Invoke("UnlockCategoryItems", 4f);
            GameManager.Instance.isCategoryThreeUnlocked = true;
        }
        PlayerPrefs.Save();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Congratulations);
    }

    void UnlockCategoryItems() {
        // NGUITools.Broadcast delivers the UnlockCategory message with the index to scene objects
        // that handle it.
        NGUITools.Broadcast("UnlockCategory", categoryIndex);
    }
}
