/*
 * Drives the dress-up screen. At start it hides the first child of each unlocked item's grid cell.
 * Tapping an item either puts its texture from Resources on the matching character layer, or, if
 * the item is locked, hands it to InAppPurchases and opens the watch-video popup. Category taps
 * show one side grid at a time. The next button appears after three seconds and switches to the
 * final panel, where sharing briefly swaps two button sets. Item state is read from the
 * GameManager dictionaries, keyed by the tapped object's name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DressupPanel : BasePanel
{
    #region PUBLIC_VARIABLES

    /// <summary>
    /// Character layers, one per item kind; item taps replace their textures, and delete resets
    /// them to the _default textures below.
    /// </summary>
    public UITexture fullDressTexture, shoesTexture, capTexture, hairsTexture, scarfTexture;
    public GameObject defaultHair;

    #endregion

    private bool isFullDress;
    

    #region PRIVATE_VARIABLES

    /// <summary>
    /// OnCategoryClicked indexes this in the order Cap, Dress, Hair, Scarf, Shoe, so it needs at
    /// least five entries in that order.
    /// </summary>
    public GameObject[] sideGridScrolls;
    /// <summary>
    /// Each of these arrays is indexed in step with its GameManager dictionary's key enumeration,
    /// so cell n must belong to the n-th key and the array must be at least as long as the
    /// dictionary.
    /// </summary>
    public GameObject[] capsInGrid;
    public GameObject[] dressInGrid;
    public GameObject[] hairInGrid;
    public GameObject[] scarfInGrid;
    public GameObject[] shoesInGrid;

    public GameObject capsGrid, dressCrid, hairGrid, scarfGrid, shoeGrid,bottomGrid,nextButtom,deleteButton,sideGrid,finalPanel,settingPanel;

    /// <summary>
    /// OnClickShare shows onButton and hides offButton for one second, then DeActivePanels reverses
    /// both.
    /// </summary>
    public GameObject[] onButton, offButton;

    /// <summary>
    /// Holds the last item tapped, set before its lock check whether or not the item is locked.
    /// </summary>
    BaseItem itemsToUnlock;
    #endregion
    #region Texture
    public Texture _defaulthair;
    public Texture _defaultscarf;
    public Texture _defaultshoes;
    public Texture _defaultdress;
    public Texture _defaultcap;
    #endregion
    #region UNITY_CALLBACK_METHODS

    void Start()
    {
        SoundManager.Instance.PlayMenuBackgroundSound(SoundManager.Instance.dressUpSound);
        GoogleAnalytics.LogScreenView("DressUp Screen");

        isFullDress = true;
        SoundManager.Instance.PlayEndGameSound();

        InitializeItems();
        // Invoke finds the method by its string name, so renaming ShowNextButton breaks the
        // three-second reveal without a compile error.
        Invoke("ShowNextButton", 3);

    }
    void ShowNextButton()
    {
        nextButtom.SetActive(true);
    }
    #endregion

    #region UNITY_EVENTS
    public void InitializeItems()
    {
        // count pairs each key with the grid cell at the same position; for example, if the second
        // cap key is unlocked, capsInGrid[1] has its first child hidden.
        int count = 0;
        foreach (string key in GameManager.Instance.capsDictionary.Keys)
        {

            if (!GameManager.Instance.capsDictionary[key].isLocked)
            {
                // This only hides children: a child already hidden stays hidden, and locked items'
                // children are left as the scene set them.
                capsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
        count = 0;
        foreach (string key in GameManager.Instance.fullDressDictionary.Keys)
        {
            if (!GameManager.Instance.fullDressDictionary[key].isLocked)
            {
                dressInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
        count = 0;
        foreach (string key in GameManager.Instance.hairDictionary.Keys)
        {
            if (!GameManager.Instance.hairDictionary[key].isLocked)
            {
                hairInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
        count = 0;
        foreach (string key in GameManager.Instance.scarfDictionary.Keys)
        {
            if (!GameManager.Instance.scarfDictionary[key].isLocked)
            {
                scarfInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
        count = 0;
        foreach (string key in GameManager.Instance.shoeDictionary.Keys)
        {
            if (!GameManager.Instance.shoeDictionary[key].isLocked)
            {
                shoesInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
            }
            count++;
        }
    }

    //logic to disable roaming effect by inactivating the corresponding gameobjects--------------

    public void OnCategoryClicked(GameObject categoryClicked)
    {
        SoundManager.Instance.PlayTapButtonSound();
        // All side grids are hidden first so only the chosen one is left active; a name matching
        // no case leaves every grid hidden.
        for (int i = 0; i < sideGridScrolls.Length; i++)
        {
            sideGridScrolls[i].SetActive(false);
        }

        switch (categoryClicked.name)
        {
            case "Cap":
                sideGridScrolls[0].SetActive(true);
                break;

            case "Dress":
                sideGridScrolls[1].SetActive(true);
                break;

            case "Hair":
                sideGridScrolls[2].SetActive(true);
                break;

            case "Scarf":
                sideGridScrolls[3].SetActive(true);
                break;

            case "Shoe":
                sideGridScrolls[4].SetActive(true);
                break;
        }
    }

    public void OnFullDressButtonClicked(GameObject Item)
    {
        // Item.name is both the dictionary key and the Resources file name, so a name missing from
        // fullDressDictionary throws KeyNotFoundException here.
        itemsToUnlock = GameManager.Instance.fullDressDictionary[Item.name];
        SoundManager.Instance.PlayTapButtonSound();

        if (!GameManager.Instance.fullDressDictionary[Item.name].isLocked)
        {
            // Resources.Load returns null when no asset exists at FullDress/<name>, which leaves
            // the layer with no texture; MakePixelPerfect sizes the widget to the loaded texture.
            fullDressTexture.mainTexture = Resources.Load("FullDress/" + Item.name) as Texture;
            fullDressTexture.MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();
        }
        else
        {
            // The item, its display name and the tapped cell's texture are stored on the
            // InAppPurchases singleton before the WatchVideoPopUp panel is pushed.
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.fullDressDictionary[Item.name].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = Item.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }

    }

    public void OnShoesButtonClicked(GameObject Item)
    {
        // Same flow as OnFullDressButtonClicked, using shoeDictionary and the shoes/ folder.
        itemsToUnlock = GameManager.Instance.shoeDictionary[Item.name];
        SoundManager.Instance.PlayTapButtonSound();

        if (!GameManager.Instance.shoeDictionary[Item.name].isLocked)
        {
            shoesTexture.mainTexture = Resources.Load("shoes/" + Item.name) as Texture;
            shoesTexture.MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.shoeDictionary[Item.name].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = Item.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);            
        }
    }

    public void OnCapsButtonClicked(GameObject Item)
    {
        // Same flow as OnFullDressButtonClicked, using capsDictionary and the caps/ folder.
        itemsToUnlock = GameManager.Instance.capsDictionary[Item.name];
        SoundManager.Instance.PlayTapButtonSound();
        if (!GameManager.Instance.capsDictionary[Item.name].isLocked)
        {
            capTexture.mainTexture = Resources.Load("caps/" + Item.name) as Texture;
            capTexture.MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.capsDictionary[Item.name].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = Item.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void OnScarfButtonClicked(GameObject Item)
    {
        itemsToUnlock = GameManager.Instance.scarfDictionary[Item.name];
        SoundManager.Instance.PlayTapButtonSound();
        if (!GameManager.Instance.scarfDictionary[Item.name].isLocked)
        {
            scarfTexture.mainTexture = Resources.Load("scarf/" + Item.name) as Texture;
            scarfTexture.MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.scarfDictionary[Item.name].itemName;
            // Unlike the other handlers, the popup texture here comes from the scarf/ resource
            // rather than from the tapped cell's UITexture.
            InAppPurchases.Instance.itemToUnlockTexture = Resources.Load("scarf/" + Item.name) as Texture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void OnHairStylesButtonClicked(GameObject Item)
    {
        // Same flow as OnFullDressButtonClicked, using hairDictionary and the hair/ folder.
        itemsToUnlock = GameManager.Instance.hairDictionary[Item.name];
        SoundManager.Instance.PlayTapButtonSound();
        if (!GameManager.Instance.hairDictionary[Item.name].isLocked)
        {
            hairsTexture.mainTexture = Resources.Load("hair/" + Item.name) as Texture;
            hairsTexture.MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.hairDictionary[Item.name].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = Item.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void OnNextButtonClicked()
    {
        
        // Moves to the final view: shows the game-over ad, hides the editing controls, the side
        // and bottom grids and the settings, and activates finalPanel.
        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
        deleteButton.SetActive(false);
        EmitShineParticles.Instance.EmitTheParticles();
        nextButtom.SetActive(false);
        SoundManager.Instance.PlayButtonSound();
        sideGrid.SetActive(false);
        bottomGrid.SetActive(false);
        finalPanel.SetActive(true);
        settingPanel.SetActive(false);
    }

    public void EnableWrapOnGrid(UIWrapContent gridWrap)
    {
        // Turns on the NGUI wrap component of the given grid.
        gridWrap.enabled = true;
    }

    public void OnClickShare()
    {
        SoundManager.Instance.PlayButtonSound();
        NativeShareTest.Instance.OnShare();

        foreach (GameObject go in offButton)
        {
            go.SetActive(false);
        }
        foreach (GameObject go in onButton)
        {
            go.SetActive(true);
        }
        // A second tap within that second starts another coroutine, and the first one to finish
        // restores the buttons early.
        StartCoroutine(DeActivePanels(1f));
            
    }

    /// <summary>
    /// Waits duration seconds, then undoes OnClickShare's swap by showing offButton again and
    /// hiding onButton.
    /// </summary>
    IEnumerator DeActivePanels(float duration)
    {
        yield return new WaitForSeconds(duration);

        foreach (GameObject go in offButton)
        {
            go.SetActive(true);
        }

        foreach (GameObject go in onButton)
        {
            go.SetActive(false);
        }
    }

    public void OnClickHome()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MainMenu);
    }

    public void OnClickReplay()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DressUpPanel);
    }

    public void RewardUser()
    {
        if (InAppPurchases.Instance.itemToUnlock.itemName.Equals("Gowns"))
        {
        }
    }

    public void OnBtnClickDelete()
    {
        Debug.Log("Delete");
        // The textures return to the _default fields, while widget sizes stay as the last
        // MakePixelPerfect call set them.
        capTexture.mainTexture = _defaultcap;
        fullDressTexture.mainTexture = _defaultdress;
        hairsTexture.mainTexture = _defaulthair;
        scarfTexture.mainTexture = _defaultscarf;
        shoesTexture.mainTexture = _defaultshoes;
    }

    #endregion

    #region UNITY_DELEGATES

    void UpdateUIChanges()
    {
        // Rerunning InitializeItems hides the cells of items unlocked since the last run.
        InitializeItems();
    }

    #endregion
}
