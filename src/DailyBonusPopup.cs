/*
 * Shows daily-bonus ticks for items that are already unlocked. Ticks 0 to 4 follow Sauce3,
 * Lettuce3, Cheese3, Cheese4 and Patty3, and ticks 5 to 8 follow key "3" in the hair, full-dress,
 * caps and scarf dictionaries. The method only switches ticks on, so tick needs nine entries and a
 * locked item keeps whatever state the scene gave its tick. Closing pops the panel.
 */
using UnityEngine;


public class DailyBonusPopup : BasePanel
{
    public GameObject[] tick;
    // Use this for initialization
    void Start()
    {
        OnDailyBonusTickEnables();
    }

    public void OnDailyBonusTickEnables()
    {

        if (Singleton<GameManager>.Instance.saucesDictionary["Sauce3"].isLocked == false)
        {
            tick[0].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.letuceDictionary["Lettuce3"].isLocked == false)
        {
            tick[1].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.cheeseDictionary["Cheese3"].isLocked == false)
        {
            tick[2].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.cheeseDictionary["Cheese4"].isLocked == false)
        {
            tick[3].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.pattiesDictionary["Patty3"].isLocked == false)
        {
            tick[4].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.hairDictionary["3"].isLocked == false)
        {
            tick[5].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.fullDressDictionary["3"].isLocked == false)
        {
            tick[6].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.capsDictionary["3"].isLocked == false)
        {
            tick[7].SetActive(true);
        }
        if (Singleton<GameManager>.Instance.scarfDictionary["3"].isLocked == false)
        {
            tick[8].SetActive(true);
        }
    }

    public void OnCloseButtonClicked()
    {
        GameNavigationController.Instance.PopMenu();
    }
}
