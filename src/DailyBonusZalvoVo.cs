/*
 * Grants one reward item per elapsed interval, in a fixed order, across game launches. Start
 * builds the ordered reward list from GameManager's item dictionaries, then either starts the
 * clock on first launch or runs IsBonusReady followed by UnlockDailyBonusItems. Progress lives in
 * PlayerPrefs under two keys, the time of the last grant and the next reward's index. IsBonusReady
 * writes the index that UnlockDailyBonusItems then reads, so their order matters.
 */
using UnityEngine;
using System;
using Assets.SimpleAndroidNotifications;

public class DailyBonusZalvoVo : MonoBehaviour {
    private static DailyBonusZalvoVo instance;
    const string GAME_LAST_OPENED = "GameLastOpened";
    const string Daily_Bonus_Index = "DailyBonusIndex";

    public int[] hoursSlots;
    public string[] itemsName;
    public Texture2D[] itemsTextures;
    public int DBitemsCount;
    /// <summary>
    /// Rewards in grant order; index i pairs with itemsName[i], itemsTextures[i] and hoursSlots[i],
    /// so those arrays need at least DBitemsCount entries and DBitemsCount may not exceed the items
    /// added in Start.
    /// </summary>
    private System.Collections.Generic.List<BaseItem> dailyBonusItems;

    public static DailyBonusZalvoVo Instance {
        get {
            if (instance == null)
                instance = FindObjectOfType<DailyBonusZalvoVo>();
            return instance;
        }

        set {
            instance = value;
        }
    }

    void Start() {
        dailyBonusItems = new System.Collections.Generic.List<BaseItem>();
        AddDailyBonusItem(GameManager.Instance.saucesDictionary["Sauce3"]);
        AddDailyBonusItem(GameManager.Instance.letuceDictionary["Lettuce3"]);
        AddDailyBonusItem(GameManager.Instance.cheeseDictionary["Cheese3"]);
        AddDailyBonusItem(GameManager.Instance.cheeseDictionary["Cheese4"]);
        AddDailyBonusItem(GameManager.Instance.pattiesDictionary["Patty3"]);
        AddDailyBonusItem(GameManager.Instance.hairDictionary["3"]);
        AddDailyBonusItem(GameManager.Instance.fullDressDictionary["3"]);
        AddDailyBonusItem(GameManager.Instance.capsDictionary["3"]);
        AddDailyBonusItem(GameManager.Instance.scarfDictionary["3"]);

        // On first launch only the clock starts, so reward 0 comes on a later launch once
        // hoursSlots[0] hours have passed.
        if (PlayerPrefs.GetInt("HAS_PLAYED_FIRST_TIME", 0) == 0) {
            // this is the first time user has started game
            PlayerPrefs.SetInt("HAS_PLAYED_FIRST_TIME", 1);
            SaveCurrentTime();
        } else {
            // Otherwise check for items to unlock
            IsBonusReady();
            UnlockDailyBonusItems();
        }
    }

    void InitializeDailyGameBonus() {
        if (PlayerPrefs.GetInt("HAS_PLAYED_FIRST_TIME", 0) == 0) {
            // this is the first time user has started game
            PlayerPrefs.SetInt("HAS_PLAYED_FIRST_TIME", 1);
            SaveCurrentTime();
        }
    }

    void SaveCurrentTime() {
        PlayerPrefs.SetString(GAME_LAST_OPENED, DateTime.Now.ToString());
        PlayerPrefs.SetInt(Daily_Bonus_Index, 0);
        PlayerPrefs.Save();

        ScheduleDailyBonusNotification("Congratulations", "You have just unlocked " + itemsName[0] + ". Play Flight Attendants Girls daily to unlock more items", hoursSlots[0]);
    }

    public void IsBonusReady() {
        DateTime currentTime = DateTime.Now;
        // A missing key falls back to now, giving a zero span.
        DateTime packUnlockedTime = Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED, currentTime.ToString()));

        TimeSpan span = currentTime.Subtract(packUnlockedTime);

        int dailyBonusIndex = PlayerPrefs.GetInt(Daily_Bonus_Index, 0);

        // The index is recomputed as the position of the first locked reward, so items unlocked
        // elsewhere also advance it; with all DBitemsCount unlocked it equals DBitemsCount and
        // nothing more is granted.
        int tempCount = 0;
        for (tempCount = 0; tempCount < DBitemsCount; tempCount++) {
            if (dailyBonusItems[tempCount].isLocked)
                break;
        }
        dailyBonusIndex = tempCount;
        MonoBehaviour.print(dailyBonusIndex);
        PlayerPrefs.SetInt(Daily_Bonus_Index, dailyBonusIndex);
        PlayerPrefs.Save();
        // Example: items 0 and 1 unlocked, 2 locked, hoursSlots[2] = 24, 30 hours elapsed: item 2
        // is announced, a notification for item 3 is set hoursSlots[3] hours ahead, the stored
        // time resets and the index becomes 3, so UnlockDailyBonusItems unlocks items 0 to 2.
        if ((dailyBonusIndex < DBitemsCount) && (span.TotalHours >= hoursSlots[dailyBonusIndex])) {
            PlayerPrefs.SetString(GAME_LAST_OPENED, currentTime.ToString());

            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[dailyBonusIndex];
            InAppPurchases.Instance.itemToUnlockText = itemsName[dailyBonusIndex];
            Invoke("PushCongratsPopup", 2f);

            if (dailyBonusIndex < (DBitemsCount - 1)) {
                ScheduleDailyBonusNotification("Congratulations", "You have just unlocked " + itemsName[dailyBonusIndex + 1] + " Play Flight Attendants Girls daily to unlock more Items", hoursSlots[dailyBonusIndex + 1]);
            }
            dailyBonusIndex += 1;
            PlayerPrefs.SetInt(Daily_Bonus_Index, dailyBonusIndex);
        }
    }

    void PushCongratsPopup() {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusCongratulations);
    }

    void UnlockDailyBonusItems() {
        // A stored index above DBitemsCount skips unlocking entirely.
        int count = PlayerPrefs.GetInt(Daily_Bonus_Index);
        if (count <= DBitemsCount) {
            for (int i = 0; i < count; i++) {
                dailyBonusItems[i].isLocked = false;
            }
        }
    }

    void AddDailyBonusItem(BaseItem item) {
        dailyBonusItems.Add(item);
    }
    void AddDailyBonusItems(BaseItem[] items) {
    }


    void ScheduleDailyBonusNotification(string title, string notificationMessage, int nextScheduleHours) {
        // The delay is measured from this call, not from the stored time.
        TimeSpan nextSchedule = new TimeSpan(nextScheduleHours, 0, 0);
        NotificationManager.SendWithAppIcon(nextSchedule, title, notificationMessage, new Color(1, 0, 0), NotificationIcon.Bell);
    }
}
