/*
 * Holds game-wide state in one persistent object. On Awake it destroys itself if another object
 * has the same tag; otherwise it keeps itself across scene loads, fills the item tables from
 * DataProvider and schedules a local notification. Pause state is kept both in isPaused and in
 * Time.timeScale, and three category unlock flags are stored in PlayerPrefs so they survive
 * restarts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.SimpleAndroidNotifications;
using ChartboostSDK;

public class GameManager : Singleton<GameManager>
{
    public Player player;

    //store dictionaries here

    public Dictionary<string, BaseItem> categoriesDictionary;
    public Dictionary<string, BaseItem> saucesDictionary;
    public Dictionary<string, BaseItem> letuceDictionary;
    public Dictionary<string, BaseItem> cheeseDictionary;
    public Dictionary<string, BaseItem> pattiesDictionary;
    public Dictionary<string, BaseItem> eggsDictionary;
    public Dictionary<string, BaseItem> veggiesDictionary;
    public Dictionary<string, BaseItem> baconsDictionary;

    public Dictionary<string, BaseItem> capsDictionary;
    public Dictionary<string, BaseItem> fullDressDictionary;
    public Dictionary<string, BaseItem> hairDictionary;
    public Dictionary<string, BaseItem> scarfDictionary;
    public Dictionary<string, BaseItem> shoeDictionary;

    //end of storing dictionaries

    public Vector2 newPos;

    public Texture2D burgurImage;
    public GameObject burgurObject;

    public int bgCounter;
    public int tableCounter;
    public int drinkCounter;
    public int friesCounter;

    public bool isPaused;
    public bool isSoundPaused;

    /// <summary>
    /// Setting Time.timeScale to 0 freezes scaled time, so delayed Invoke calls and
    /// Time.deltaTime-based movement wait until UnPauseGame restores it to 1.
    /// </summary>
    public void PauseGame()
    {
        isPaused = true;
        Time.timeScale = 0;
    }

    public void UnPauseGame()
    {
        isPaused = false;
        Time.timeScale = 1;
    }

    void Awake()
    {
 
        // When more than one object tagged GameManager exists, this one is destroyed, and the
        // rest of Awake is left to the one that stays.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            // The object is kept across scene loads, so the tables below are built once per run,
            // and a GameManager placed in a later scene finds two tagged objects above and
            // destroys itself.
            DontDestroyOnLoad(this.gameObject);
        }

        Singleton<GameManager>.Instance.isSoundPaused = false;
        //store dictionaries here
        categoriesDictionary = DataProvider.GetCategoriesDictionary();
        saucesDictionary = DataProvider.GetSaucesDictionary();
        letuceDictionary = DataProvider.GetLetuceDictionary();
        cheeseDictionary = DataProvider.GetCheeseDictionary();
        pattiesDictionary = DataProvider.GetPattiesDictionary();
        eggsDictionary = DataProvider.GetEggsDictionary();
        veggiesDictionary = DataProvider.GetVeggiesDictionary();
        baconsDictionary = DataProvider.GetBaconsDictionary();

        capsDictionary = DataProvider.GetCapsDictionary();
        fullDressDictionary = DataProvider.GetFullDressDictionary();
        hairDictionary = DataProvider.GetHairDictionary();
        scarfDictionary = DataProvider.GetScarfDictionary();
        shoeDictionary = DataProvider.GetShoeDictionary();


        //end of storing dictionaries

        ScheduleLocalNotification();
    }
   /// <summary>
   /// The quitting flag is set only when the tag search finds no GameManager-tagged object; while
   /// another one exists, the flag is left as it was.
   /// </summary>
   public void OnDestroy()
    {
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
        {
            Singleton<GameManager>.applicationIsQuitting = true;
        }
    }
    #region ChartBoost 
    public void ShowMoreApps()
    {
        // Shows the panel only when Chartboost reports one available for the default location;
        // otherwise the call does nothing.
        if (Chartboost.hasMoreApps(CBLocation.Default))
        {
            Chartboost.showMoreApps(CBLocation.Default);
        }

    }
    #endregion
    #region UnlockCategories

    /// <summary>
    /// Each unlock flag is stored as 1 or 0 under a PlayerPrefs key equal to the property name. A
    /// missing key reads as 0 and so as false, and any nonzero stored value reads as true.
    /// </summary>
    public bool isCategoryOneUnlocked
    {
        set
        {
            PlayerPrefs.SetInt("isCategoryOneUnlocked", (value == true) ? 1 : 0);
        }
        get
        {
            return (PlayerPrefs.GetInt("isCategoryOneUnlocked", 0) == 0) ? false : true;
        }
    }

    public bool isCategoryTwoUnlocked
    {
        set
        {
            PlayerPrefs.SetInt("isCategoryTwoUnlocked", (value == true) ? 1 : 0);
        }
        get
        {
            return (PlayerPrefs.GetInt("isCategoryTwoUnlocked", 0) == 0) ? false : true;
        }
    }
    public bool isCategoryThreeUnlocked
    {
        set
        {
            PlayerPrefs.SetInt("isCategoryThreeUnlocked", (value == true) ? 1 : 0);
        }
        get
        {
            return (PlayerPrefs.GetInt("isCategoryThreeUnlocked", 0) == 0) ? false : true;
        }
    }
    #endregion
    /// <summary>
    /// Runs on every Awake that passes the duplicate check, so each launch schedules a new
    /// notification 8 hours ahead with one of the three messages. The int overload of Random.Range
    /// excludes its maximum, which gives index 0, 1 or 2.
    /// </summary>
    void ScheduleLocalNotification()
    {
        string[] messages = new string[] { "Play Flight Attendants Girls to show your creativity", "New categories waiting just for you, play Flight Attendants Girls now!", "Select from range of colors. Play Flight Attendants Girls now!"   };
        TimeSpan time = new TimeSpan(8, 0, 0);

        NotificationManager.SendWithAppIcon(time, "Flight Attendants Girls", messages[UnityEngine.Random.Range(0, messages.Length)], new Color(1, 0, 0), NotificationIcon.Bell);
    }
}
