/*
 * Timed surprise icon that offers the first still-locked category for a rewarded video. Start
 * finds that category, saves its index under SBOX_ITEMS and hides the icon. If any category
 * remains locked, it schedules the icon to appear after 20 or 30 seconds and vanish 20 seconds
 * later. A click re-checks from the saved index, hands the chosen item to InAppPurchases and opens
 * the watch-video popup. RewardUser then stores the next index and broadcasts UnlockCategory four
 * seconds later, while ToggleSurprizeBoxClicked clears the click flag when the popup is cancelled.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurprizeBox : MonoBehaviour
{
    int itemsToUnlockCount;
    public string[] categoriesText;
    public Texture[] categoriesTextures;
    private bool surprizeBoxUsed;
    private bool surprizeBoxClick;
    /// <summary>
    /// Holds one past the chosen index. It serves both as the saved resume index after a reward and
    /// as the value broadcast with UnlockCategory.
    /// </summary>
    private int surprizeBoxItemIndex;
    private List<BaseItem> itemsToUnlock;
    void Start()
    {
        itemsToUnlock = new List<BaseItem>();
        itemsToUnlock.Add(Singleton<GameManager>.Instance.categoriesDictionary["Veggies"]);
        itemsToUnlock.Add(Singleton<GameManager>.Instance.categoriesDictionary["Egg"]);
        itemsToUnlock.Add(Singleton<GameManager>.Instance.categoriesDictionary["Bacon"]);

        itemsToUnlockCount = itemsToUnlock.Count;
        int index = 0;
        // Skips unlocked categories in order. For example, with Veggies unlocked and Egg locked
        // the index stops at 1, and with all three unlocked it ends at 3, equal to the count.
        while (index < itemsToUnlockCount && !itemsToUnlock[index].isLocked)
        {
            index++;
        }

        PlayerPrefs.SetInt("SBOX_ITEMS", index);
        PlayerPrefs.Save();
        // The icon is hidden at once and appears only through TurnOnIcon when a locked category
        // remains.
        this.gameObject.SetActive(false);
        if (index < itemsToUnlockCount)
        {
            if (!surprizeBoxUsed)
            {
                // A shorter 20-second delay applies once a first session has been played;
                // otherwise the delay is 30 seconds.
                if(AdvertisementManager.Instance.firstSessionPlayed)
                    Invoke("TurnOnIcon", 20f);
                else
                    Invoke("TurnOnIcon", 30f);
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void TurnOnIcon()
    {
        this.gameObject.SetActive(true);
        Invoke("TurnOffIcon",20f);
    }

    void TurnOffIcon()
    {
        // The scale tween plays in reverse to shrink the icon, and one second later
        // TurnOffSurprizeBox marks it used and hides it.
        this.gameObject.GetComponent<TweenScale>().PlayReverse();
        Invoke("TurnOffSurprizeBox", 1f);
        
    }

    public void OnSurprizeBoxClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        surprizeBoxClick = true;
        int index=PlayerPrefs.GetInt("SBOX_ITEMS",0);

        // Resumes from the saved index, so a category unlocked since Start is skipped here.
        while (index < itemsToUnlockCount && !itemsToUnlock[index].isLocked)
        {
            index++;
        }
        PlayerPrefs.SetInt("SBOX_ITEMS",index);
        PlayerPrefs.Save();
        if (index < itemsToUnlockCount)
        {
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[index];            
            Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[index];
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[index];
            surprizeBoxItemIndex = index + 1;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
        
    }

    public void TurnOffSurprizeBox()
    {
        surprizeBoxUsed = true;
        this.gameObject.SetActive(false);
    }

    public void RewardUser()
    {
        if (surprizeBoxClick)
        {
            // The saved index advances only when the reward followed a click on this box.
            PlayerPrefs.SetInt("SBOX_ITEMS", surprizeBoxItemIndex);
            TurnOffSurprizeBox();
           
        }
        // The broadcast fires four seconds later whether or not the click flag is set. It carries
        // the last surprizeBoxItemIndex, which is 0 if the box was never clicked.
        Invoke("UnlockCategoryItems", 4f);
    }

    public void ToggleSurprizeBoxClicked()
    {
        if (surprizeBoxClick)
        {
            surprizeBoxClick = false;
        }
    }

    private void UnlockCategoryItems()
    {
        NGUITools.Broadcast("UnlockCategory", surprizeBoxItemIndex);
    }
}
