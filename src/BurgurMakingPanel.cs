/*
 * Runs the burger-building screen. Category buttons show one side grid, and tapping an item in it
 * stacks a textured piece as a child of itemsParent. Each piece's height comes from
 * GameManager.newPos, which OnBunItemClicked moves up and OnDeleteButtonClicked moves back down.
 * prefabCounter and lastItemName track the stack's size and its top piece. Taps on locked items
 * fill InAppPurchases fields and open the rewarded-video popup. Taps that are not allowed call
 * OnAlarm, which turns off every grid collider until OnDeleteButtonStable turns them back on two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BurgurMakingPanel : BasePanel
{

    /// <summary>
    /// Set as a side effect of CheckItemForRewardedVideo and passed to
    /// InAppPurchases.itemToUnlockText when a locked item is tapped. It keeps its old value when
    /// the tapped name matches no category.
    /// </summary>
    private string categoryName;
    /// <summary>
    /// Dictionary entry of the item last matched by CheckItemForRewardedVideo, handed to
    /// InAppPurchases.itemToUnlock.
    /// </summary>
    private BaseItem itemsToUnlock;
    public Texture[] categoriesTextures;

    /// <summary>
    /// Indexed by the category button handlers: 0 bun, 1 egg, 2 veggies, 3 bacon, 4 patty, 5 sauce,
    /// 6 lettuce, 7 cheese. It needs at least eight entries.
    /// </summary>
    public GameObject[] sideGrids;
    /// <summary>
    /// Template that NGUITools.AddChild copies under itemsParent for every stacked piece. A bun
    /// tapped on an empty stack is the exception: it only retextures baseBun.
    /// </summary>
    public GameObject bunItems;
    /// <summary>
    /// Its children are the stack in placement order. OnDeleteButtonClicked removes the last child,
    /// and callEating hands this object to GameManager.
    /// </summary>
    public GameObject itemsParent;
    public UITexture baseBun;
    public GameObject delButton;
    public TweenAlpha red;
    /// <summary>
    /// Entries 4, 5 and 6 are the optional categories controlled by the three GameManager unlock
    /// flags. Child 1 of each is an indicator that UnlockCategory turns on and the matching button
    /// handler turns off.
    /// </summary>
    public GameObject[] categories;

    /// <summary>
    /// For each of these arrays, the matching Initialize method pairs index i with the i-th key of
    /// the matching GameManager dictionary. OnAlarm and OnDeleteButtonStable switch every item's
    /// BoxCollider.
    /// </summary>
    public GameObject[] bunGridItems;
    public GameObject[] eggGridItems;
    public GameObject[] veggiesGridItems;
    public GameObject[] baconGridItems;
    public GameObject[] pattyGridItems;
    public GameObject[] sauceGridItems;
    public GameObject[] letuceGridItems;
    public GameObject[] CheeseGridItems;
    public GameObject nextButton;
    public GameObject[] itemsToTurnOff;

    /// <summary>
    /// Number of pieces under itemsParent, from 0 to 17. A bun that only retextures baseBun is not
    /// counted.
    /// </summary>
    private int prefabCounter;
    /// <summary>
    /// Name of the top stacked piece, or null when the stack is empty. It decides whether 33 or 17
    /// units of spacing apply, and a bun name here blocks further additions.
    /// </summary>
    private string lastItemName;
    public GameObject frame;
    public GameObject sidePanel;
    public GameObject mainGripPanel;
    public GameObject setting;
    /// <summary>
    /// Swapped with onButton for one second while sharing, then swapped back by DeActivePanels.
    /// </summary>
    public GameObject[] offButton;
    public GameObject[] onButton;
    public GameObject redScreen;

    /// <summary>
    /// Resets the stack state: the counter goes to 0 and the shared newPos.y goes to 27, where the
    /// first stacked piece lands. Lock markers are refreshed for every grid except buns, then the
    /// unlocked optional categories are shown.
    /// </summary>
    void Start()
    {
        Singleton<SoundManager>.Instance.PlayMenuBackgroundSound(Singleton<SoundManager>.Instance.foodMakingSound);
        GoogleAnalytics.LogScreenView("Burger Making Screen");
        prefabCounter = 0;
        Singleton<GameManager>.Instance.newPos = new Vector2(0, 27);
        InitializeSaucesArray();
        InitializeLetucesArray();
        InitializeCheeseArray();
        InitializeBaconsArray();
        InitializeEggsArray();
        InitializePattiesArray();
        InitializeVeggiesArray();

        // The x values -22, -75 and -160 match those in UnlockCategory, so reopening the panel
        // gives the same layout. If these categories share one parent, the highest unlocked one
        // decides its x.
        if (Singleton<GameManager>.Instance.isCategoryOneUnlocked == true)
        {
            categories[4].SetActive(true);
            categories[4].transform.parent.localPosition = new Vector3(-22, categories[4].transform.parent.localPosition.y, 0);
        }

        if (Singleton<GameManager>.Instance.isCategoryTwoUnlocked == true)
        {
            categories[5].SetActive(true);
            categories[5].transform.parent.localPosition = new Vector3(-75, categories[5].transform.parent.localPosition.y, 0);
        }

        if (Singleton<GameManager>.Instance.isCategoryThreeUnlocked == true)
        {
            categories[6].SetActive(true);
            categories[6].transform.parent.localPosition = new Vector3(-160, categories[6].transform.parent.localPosition.y, 0);
        }

        // Runs even when no optional category is unlocked, so the grid always lays out its active
        // children.
        categories[6].transform.parent.GetComponent<UIGrid>().Reposition();
    }
    /// <summary>
    /// Same pass as InitializeSaucesArray, pairing categoriesDictionary keys with the categories
    /// array.
    /// </summary>
    public void InitializeCategoriesArray()
    {

        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.categoriesDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.categoriesDictionary[key].isLocked == false)
            {
                categories[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }

    }

    /// <summary>
    /// Pairs the i-th key of saucesDictionary with sauceGridItems[i] and hides child 0 of each item
    /// whose entry is unlocked. This only works if the key order matches the array order, and the
    /// array must be at least as long as the dictionary. It never shows child 0 again, so it only
    /// applies unlocks.
    /// </summary>
    public void InitializeSaucesArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.saucesDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.saucesDictionary[key].isLocked == false)
            {
                sauceGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }
    /// <summary>
    /// Same pass as InitializeSaucesArray for letuceDictionary and letuceGridItems.
    /// </summary>
    public void InitializeLetucesArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.letuceDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.letuceDictionary[key].isLocked == false)
            {
                letuceGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }
    /// <summary>
    /// Same pass as InitializeSaucesArray for cheeseDictionary and CheeseGridItems.
    /// </summary>
    public void InitializeCheeseArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.cheeseDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.cheeseDictionary[key].isLocked == false)
            {
                CheeseGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }
    /// <summary>
    /// Same pass as InitializeSaucesArray for pattiesDictionary and pattyGridItems.
    /// </summary>
    public void InitializePattiesArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.pattiesDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.pattiesDictionary[key].isLocked == false)
            {
                pattyGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }
    /// <summary>
    /// Same pass as InitializeSaucesArray for veggiesDictionary and veggiesGridItems.
    /// </summary>
    public void InitializeVeggiesArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.veggiesDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.veggiesDictionary[key].isLocked == false)
            {
                veggiesGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }
    /// <summary>
    /// Same pass as InitializeSaucesArray for baconsDictionary and baconGridItems.
    /// </summary>
    public void InitializeBaconsArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.baconsDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.baconsDictionary[key].isLocked == false)
            {
                baconGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }

    /// <summary>
    /// Same pass as InitializeSaucesArray for eggsDictionary and eggGridItems.
    /// </summary>
    public void InitializeEggsArray()
    {
        int index = 0;
        foreach (string key in Singleton<GameManager>.Instance.eggsDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.eggsDictionary[key].isLocked == false)
            {
                eggGridItems[index].transform.GetChild(0).gameObject.SetActive(false);
            }
            index++;
        }
    }
    /// <summary>
    /// Each category handler hides all sideGrids and then activates one by its fixed index, so
    /// exactly one grid is visible afterwards.
    /// </summary>
    public void OnBunButtonClicked()
    {
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[0].SetActive(true);
        Singleton<SoundManager>.Instance.PlayButtonSound();
    }
    public void OnEggButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[1].SetActive(true);
        // Clears the indicator on categories[5] that UnlockCategory(2) turned on.
        categories[5].transform.GetChild(1).gameObject.SetActive(false);
    }
    public void OnVeggiesButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[2].SetActive(true);
        // Clears the indicator on categories[4] that UnlockCategory(1) turned on.
        categories[4].transform.GetChild(1).gameObject.SetActive(false);
    }
    public void OnBaconButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[3].SetActive(true);
        // Clears the indicator on categories[6] that UnlockCategory(3) turned on.
        categories[6].transform.GetChild(1).gameObject.SetActive(false);
    }
    public void OnPattyButtonClicked()
    {
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[4].SetActive(true);
        Singleton<SoundManager>.Instance.PlayButtonSound();

    }
    public void OnSauceButtonClicked()
    {
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[5].SetActive(true);
        Singleton<SoundManager>.Instance.PlayButtonSound();
    }
    public void OnLettuceButtonClicked()
    {
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[6].SetActive(true);
        Singleton<SoundManager>.Instance.PlayButtonSound();
    }
    public void OnCheeseButtonClicked()
    {
        for (int i = 0; i < sideGrids.Length; i++)
        {
            sideGrids[i].SetActive(false);
        }
        sideGrids[7].SetActive(true);
        Singleton<SoundManager>.Instance.PlayButtonSound();
    }
    /// <summary>
    /// Adds the tapped item to the stack. The code treats the four names "0.0" to "3.0" as bun
    /// pieces: on an empty stack a bun replaces baseBun, and on a non-empty stack it closes the
    /// burger. Up to 16 pieces of any kind can be stacked, and the 17th must be a bun. Any other
    /// tap calls OnAlarm.
    /// </summary>
    public void OnBunItemClicked(string name)
    {
        // The tap is refused once 17 pieces are stacked or once a bun sits on top. After a bun
        // closes the stack, every tap raises the alarm until the bun is deleted.
        if (prefabCounter < 17 && lastItemName != "0.0" && lastItemName != "1.0" && lastItemName != "2.0" && lastItemName != "3.0")
        {
            // The tap sound plays before the lock check, so locked items also click.
            Singleton<SoundManager>.Instance.PlayTapButtonSound();
            // This call also sets categoryName and itemsToUnlock, which the locked branch below
            // reads.
            if (!CheckItemForRewardedVideo(name))
            {
                if (prefabCounter < 16)
                {
                    // A bun on an empty stack only retextures baseBun. The counter and
                    // lastItemName stay unchanged, so the base can be swapped any number of times.
                    if (prefabCounter == 0 && (name == "0.0" || name == "1.0" || name == "2.0" || name == "3.0"))
                    {
                        baseBun.mainTexture = Resources.Load("BunItems/" + name) as Texture;
                        Debug.Log(prefabCounter + " PrefabCounter");
                        return;
                    }
                    else
                    {
                        var go = NGUITools.AddChild(itemsParent, bunItems);
                        go.GetComponent<UITexture>().mainTexture = Resources.Load("BunItems/" + name) as Texture;
                        go.GetComponent<UITexture>().MakePixelPerfect();
                        lastItemName = name;
                        prefabCounter++;
                        go.gameObject.name = prefabCounter.ToString();

                        // Spacing example: with newPos.y at 27, a filling lands at 27 and moves
                        // newPos.y to 44. A bun then raises newPos.y to 77 and lands at 77. A bun
                        // gets 33 units before it, while a filling reserves 17 after itself.
                        if (lastItemName == "0.0" || lastItemName == "1.0" || lastItemName == "2.0" || lastItemName == "3.0")
                        {
                            Singleton<GameManager>.Instance.newPos = new Vector2(0, Singleton<GameManager>.Instance.newPos.y + 33);
                            go.transform.localPosition = new Vector2(0, Singleton<GameManager>.Instance.newPos.y);
                        }
                        else
                        {
                            go.transform.localPosition = new Vector2(0, Singleton<GameManager>.Instance.newPos.y);
                            Singleton<GameManager>.Instance.newPos = new Vector2(0, Singleton<GameManager>.Instance.newPos.y + 17);
                        }

                        // A bun on a non-empty stack completes the burger, so the Next button
                        // appears and particles play.
                        if (lastItemName == "0.0" || lastItemName == "1.0" || lastItemName == "2.0" || lastItemName == "3.0")
                        {
                            nextButton.SetActive(true);
                            EmitShineParticles.Instance.EmitTheParticles();
                        }
                    }
                }
                else if (prefabCounter == 16 && (name == "0.0" || name == "1.0" || name == "2.0" || name == "3.0"))
                {
                    var go = NGUITools.AddChild(itemsParent, bunItems);
                    go.GetComponent<UITexture>().mainTexture = Resources.Load("BunItems/" + name) as Texture;
                    go.GetComponent<UITexture>().MakePixelPerfect();
                    lastItemName = name;
                    prefabCounter++;
                    go.gameObject.name = prefabCounter.ToString();
                    if (lastItemName == "0.0" || lastItemName == "1.0" || lastItemName == "2.0" || lastItemName == "3.0")
                    {
                        Singleton<GameManager>.Instance.newPos = new Vector2(0, Singleton<GameManager>.Instance.newPos.y + 33);
                        go.transform.localPosition = new Vector2(0, Singleton<GameManager>.Instance.newPos.y);
                    }
                    else
                    {
                        go.transform.localPosition = new Vector2(0, Singleton<GameManager>.Instance.newPos.y);
                        Singleton<GameManager>.Instance.newPos = new Vector2(0, Singleton<GameManager>.Instance.newPos.y + 17);
                    }
                    if (lastItemName == "0.0" || lastItemName == "1.0" || lastItemName == "2.0" || lastItemName == "3.0")
                    {
                        EmitShineParticles.Instance.EmitTheParticles();
                        nextButton.SetActive(true);
                    }
                }
                else
                {
                    // Reached with 16 pieces stacked and a non-bun name.
                    OnAlarm();
                }
            }
            else
            {
                // A locked item adds nothing. Its entry, texture and category label go to
                // InAppPurchases, and the watch-video popup opens.
                Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
                Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Resources.Load("BunItems/" + name) as Texture;
                Singleton<InAppPurchases>.Instance.itemToUnlockText = categoryName;
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
            }
        }
        else
        {
            OnAlarm();
        }
    }

    /// <summary>
    /// Looks up the item in the dictionary of whichever category its name belongs to, where each
    /// category has eight fixed names. It stores the label and entry in the panel fields and
    /// returns whether that entry is locked.
    /// </summary>
    private bool CheckItemForRewardedVideo(string name)
    {
        if (name == "Sauce1" || name == "Sauce2" || name == "Sauce3" || name == "Sauce4" || name == "Sauce5" || name == "Sauce6" || name == "Sauce7" || name == "Sauce8")
        {
            categoryName = "Sauce";
            itemsToUnlock = Singleton<GameManager>.Instance.saucesDictionary[name];
            return Singleton<GameManager>.Instance.saucesDictionary[name].isLocked;
        }
        else if (name == "Lettuce1" || name == "Lettuce2" || name == "Lettuce3" || name == "Lettuce4" || name == "Lettuce5" || name == "Lettuce6" || name == "Lettuce7" || name == "Lettuce8")
        {
            categoryName = "Lettuce";
            itemsToUnlock = Singleton<GameManager>.Instance.letuceDictionary[name];
            return Singleton<GameManager>.Instance.letuceDictionary[name].isLocked;
        }
        else if (name == "Cheese1" || name == "Cheese2" || name == "Cheese3" || name == "Cheese4" || name == "Cheese5" || name == "Cheese6" || name == "Cheese7" || name == "Cheese8")
        {
            categoryName = "Cheese";
            itemsToUnlock = Singleton<GameManager>.Instance.cheeseDictionary[name];
            return Singleton<GameManager>.Instance.cheeseDictionary[name].isLocked;
        }
        else if (name == "Patty1" || name == "Patty2" || name == "Patty3" || name == "Patty4" || name == "Patty5" || name == "Patty6" || name == "Patty7" || name == "Patty8")
        {
            categoryName = "Patty";
            itemsToUnlock = Singleton<GameManager>.Instance.pattiesDictionary[name];
            return Singleton<GameManager>.Instance.pattiesDictionary[name].isLocked;
        }
        else if (name == "Egg1" || name == "Egg2" || name == "Egg3" || name == "Egg4" || name == "Egg5" || name == "Egg6" || name == "Egg7" || name == "Egg8")
        {
            categoryName = "Eggs Category";
            itemsToUnlock = Singleton<GameManager>.Instance.eggsDictionary[name];
            return Singleton<GameManager>.Instance.eggsDictionary[name].isLocked;
        }
        else if (name == "Veggies1" || name == "Veggies2" || name == "Veggies3" || name == "Veggies4" || name == "Veggies5" || name == "Veggies6" || name == "Veggies7" || name == "Veggies8")
        {
            categoryName = "Veggies Category";
            itemsToUnlock = Singleton<GameManager>.Instance.veggiesDictionary[name];
            return Singleton<GameManager>.Instance.veggiesDictionary[name].isLocked;
        }
        else if (name == "Bacon1" || name == "Bacon2" || name == "Bacon3" || name == "Bacon4" || name == "Bacon5" || name == "Bacon6" || name == "Bacon7" || name == "Bacon8")
        {
            categoryName = "Bacons Category";
            itemsToUnlock = Singleton<GameManager>.Instance.baconsDictionary[name];
            return Singleton<GameManager>.Instance.baconsDictionary[name].isLocked;
        }
        // Names outside every list, such as the bun names, count as unlocked, and the two fields
        // keep their previous values.
        return false;
    }
    /// <summary>
    /// Blocks input by turning off every grid item's collider, then shakes the delete button,
    /// flashes the red tween and red screen, and plays the alarm sound.
    /// </summary>
    void OnAlarm()
    {
        for (int i = 0; i < bunGridItems.Length; i++)
        {
            bunGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < eggGridItems.Length; i++)
        {
            eggGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < veggiesGridItems.Length; i++)
        {
            veggiesGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < baconGridItems.Length; i++)
        {
            baconGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < pattyGridItems.Length; i++)
        {
            pattyGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < sauceGridItems.Length; i++)
        {
            sauceGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < letuceGridItems.Length; i++)
        {
            letuceGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < CheeseGridItems.Length; i++)
        {
            CheeseGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        delButton.GetComponent<TweenScale>().PlayForward();
        delButton.GetComponent<TweenRotation>().PlayForward();
        red.ResetToBeginning();
        red.PlayForward();
        // Invoke finds methods by their string names, so renaming OnDeleteButtonStable or
        // OnRedScreenDisable silently stops these timers. The red screen hides at 1.6 s, and input
        // returns at 2 s.
        Invoke("OnDeleteButtonStable", 2);
        redScreen.SetActive(true);
        Invoke("OnRedScreenDisable", 1.6f);
        Singleton<SoundManager>.Instance.PlayAlarmSound();
    }

    private void OnRedScreenDisable()
    {
        redScreen.SetActive(false);
    }
    /// <summary>
    /// Stops the delete-button tweens where they are instead of rewinding them, and forces the red
    /// texture's alpha to 0. It then turns every grid collider back on, including any that
    /// OnBurgurTopRem turned off.
    /// </summary>
    void OnDeleteButtonStable()
    {
        delButton.GetComponent<TweenScale>().enabled = false;
        delButton.GetComponent<TweenRotation>().enabled = false;

        red.enabled = false;
        red.gameObject.GetComponent<UITexture>().alpha = 0;
        for (int i = 0; i < bunGridItems.Length; i++)
        {
            bunGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < eggGridItems.Length; i++)
        {
            eggGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < veggiesGridItems.Length; i++)
        {
            veggiesGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < baconGridItems.Length; i++)
        {
            baconGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < pattyGridItems.Length; i++)
        {
            pattyGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < sauceGridItems.Length; i++)
        {
            sauceGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < letuceGridItems.Length; i++)
        {
            letuceGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int i = 0; i < CheeseGridItems.Length; i++)
        {
            CheeseGridItems[i].GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Retextures baseBun directly, bypassing the counter, the spacing and the stack guard.
    /// </summary>
    public void OnBaseBunItemClicked(string name)
    {

        baseBun.mainTexture = Resources.Load("BunItems/" + name) as Texture;

    }
    /// <summary>
    /// Removes the top piece and rolls back the spacing, the counter and lastItemName. It does
    /// nothing on an empty stack.
    /// </summary>
    public void OnDeleteButtonClicked()
    {
        if (itemsParent.transform.childCount > 0)
        {
            Singleton<SoundManager>.Instance.PlayDeleteSound();
            // Destroy only takes effect at the end of the frame, so childCount below still
            // includes the piece being removed.
            Destroy(itemsParent.transform.GetChild(itemsParent.transform.childCount - 1).gameObject);
            // lastItemName still names the removed piece, so the amount added when it was placed
            // is subtracted. Example: removing a bun placed at 77 takes newPos.y back to 44.
            if (lastItemName == "0.0" || lastItemName == "1.0" || lastItemName == "2.0" || lastItemName == "3.0")
            {
                Singleton<GameManager>.Instance.newPos = new Vector2(Singleton<GameManager>.Instance.newPos.x, Singleton<GameManager>.Instance.newPos.y - 33);
            }
            else
            {
                Singleton<GameManager>.Instance.newPos = new Vector2(Singleton<GameManager>.Instance.newPos.x, Singleton<GameManager>.Instance.newPos.y - 17);
            }
            prefabCounter--;
            // Because the removed child still counts, childCount - 2 is the new top, and a count
            // of 1 means the stack is now empty. A texture loaded with Resources.Load is named
            // after its asset, so the name read here is the same string OnBunItemClicked received,
            // and the bun-name checks still work.
            if (itemsParent.transform.childCount > 1)
            {
                lastItemName = itemsParent.transform.GetChild(itemsParent.transform.childCount - 2).gameObject.GetComponent<UITexture>().mainTexture.name;
            }
            if (itemsParent.transform.childCount == 1)
            {
                lastItemName = null;
            }
            if (itemsParent.transform.childCount == 0)
            {
                lastItemName = null;
            }
            // A bun can only ever be the top piece, so after any deletion the stack is not closed.
            nextButton.SetActive(false);
        }

    }

    /// <summary>
    /// Hides the banner and shows the GAMEOVER ad, then swaps the editing panels, settings and Next
    /// button for the frame.
    /// </summary>
    public void OnNextButtonClicked()
    {
        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
        setting.SetActive(false);
        EmitShineParticles.Instance.EmitTheParticles();
        Singleton<SoundManager>.Instance.PlayButtonSound();
        mainGripPanel.SetActive(false);
        sidePanel.SetActive(false);
        frame.SetActive(true);
        nextButton.SetActive(false);

    }
    /// <summary>
    /// Stores the finished stack's parent in GameManager.burgurObject, then navigates to
    /// AddOnPanel.
    /// </summary>
    void callEating()
    {
        Singleton<GameManager>.Instance.burgurObject = itemsParent;
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.AddOnPanel);
    }
    /// <summary>
    /// Leaves only bun grid items 0, 3, 6 and 9 clickable and turns off the egg, veggies, bacon,
    /// patty, lettuce and cheese items. Sauce colliders are left as they were, and bunGridItems
    /// needs at least ten entries.
    /// </summary>
    void OnBurgurTopRem()
    {
        for (int i = 0; i < bunGridItems.Length; i++)
        {
            bunGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        bunGridItems[0].GetComponent<BoxCollider>().enabled = true;
        bunGridItems[3].GetComponent<BoxCollider>().enabled = true;
        bunGridItems[6].GetComponent<BoxCollider>().enabled = true;
        bunGridItems[9].GetComponent<BoxCollider>().enabled = true;
        for (int i = 0; i < eggGridItems.Length; i++)
        {
            eggGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < veggiesGridItems.Length; i++)
        {
            veggiesGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < baconGridItems.Length; i++)
        {
            baconGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < pattyGridItems.Length; i++)
        {
            pattyGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < letuceGridItems.Length; i++)
        {
            letuceGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        for (int i = 0; i < CheeseGridItems.Length; i++)
        {
            CheeseGridItems[i].GetComponent<BoxCollider>().enabled = false;
        }
        Debug.Log(prefabCounter);
    }

    /// <summary>
    /// Reruns the lock-marker passes. They only hide markers, so calling this after an unlock shows
    /// the new item as available.
    /// </summary>
    public void UpdateUIChanges()
    {
        InitializeSaucesArray();
        InitializeLetucesArray();
        InitializeCheeseArray();
        InitializeBaconsArray();
        InitializeEggsArray();
        InitializePattiesArray();
        InitializeVeggiesArray();
    }

    /// <summary>
    /// Shows optional category 1, 2 or 3 (categories[4], [5] or [6]), sets the matching GameManager
    /// flag, turns on its indicator, and moves and repositions its grid. Any other value does
    /// nothing.
    /// </summary>
    void UnlockCategory(int categoryIndex)
    {
        if (categoryIndex == 1)
        {
            categories[4].SetActive(true);
            Singleton<GameManager>.Instance.isCategoryOneUnlocked = true;
            categories[4].transform.GetChild(1).gameObject.SetActive(true);
            categories[4].transform.parent.localPosition = new Vector3(-22, categories[4].transform.parent.localPosition.y, 0);
            categories[4].transform.parent.GetComponent<UIGrid>().Reposition();
        }
        else if (categoryIndex == 2)
        {
            categories[5].SetActive(true);
            Singleton<GameManager>.Instance.isCategoryTwoUnlocked = true;
            categories[5].transform.GetChild(1).gameObject.SetActive(true);
            categories[5].transform.parent.localPosition = new Vector3(-75, categories[5].transform.parent.localPosition.y, 0);
            categories[5].transform.parent.GetComponent<UIGrid>().Reposition();
        }
        else if (categoryIndex == 3)
        {
            categories[6].SetActive(true);
            Singleton<GameManager>.Instance.isCategoryThreeUnlocked = true;
            categories[6].transform.GetChild(1).gameObject.SetActive(true);
            categories[6].transform.parent.localPosition = new Vector3(-160, categories[6].transform.parent.localPosition.y, 0);
            categories[6].transform.parent.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Unlike the other navigation buttons, this one plays no button sound.
    /// </summary>
    public void OnclickHome()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MainMenu);
    }
    public void OnclickMoreGames()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<GameManager>.Instance.ShowMoreApps();
    }

    /// <summary>
    /// Starts the native share and shows the onButton set in place of offButton for one second.
    /// </summary>
    public void OnclickShare()
    {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<NativeShareTest>.Instance.OnShare();

        foreach (GameObject item in offButton)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in onButton)
        {
            item.SetActive(true);
        }
        // Each click starts its own coroutine, and each one restores the buttons after one second.
        StartCoroutine(DeActivePanels(1f));
    }

    /// <summary>
    /// Waits the given time, then shows offButton again and hides onButton.
    /// </summary>
    IEnumerator DeActivePanels(float duration)
    {
        yield return new WaitForSeconds(duration);

        foreach (GameObject item in offButton)
        {
            item.SetActive(true);
        }
        foreach (GameObject item in onButton)
        {
            item.SetActive(false);
        }
    }


    /// <summary>
    /// Pushes this panel's state again.
    /// </summary>
    public void OnClickReplay()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.BurgurMakingPanel);
    }
}
