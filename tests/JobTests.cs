/*
 * Plays the game end to end, one fact per job, through the helpers of Play. Each test starts the
 * scene on a fresh PlayerPrefs file, taps handler names on the panel on top (each tap is followed
 * by one frame), and advances game time with Wait. It then checks the top panel's name, objects
 * found under it, PlayerPrefs keys and lines in the captured console. Ads, purchases,
 * notifications and opened URLs are checked only through those log lines. Count clears the
 * captured log each time, so Count("") starts a fresh window and each later Count sees only what
 * came after it.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played from the start as the example plays it.
/// </summary>
public class JobTests : Play
{
    /// <summary>
    /// Both read what an object under the top panel shows: a label's text, or the name of a
    /// texture, so images are checked by name, such as "FullStar".
    /// </summary>
    static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
    static string Art(string path) { return Find(path).GetComponent<UITexture>().mainTexture.name; }

    [Fact]
    public void StartShowsTheMainMenuWithCataloguesBillingAndReminder()
    {
        Start();
        Assert.Equal("MainMenuPanel", Top);
        Assert.Equal(10, GameManager.Instance.veggiesDictionary.Count);
        // Notifications are logged with their delay as a TimeSpan, so 08:00:00 is eight hours and
        // 1.00:00:00 (days.hours:minutes:seconds) is one day.
        Assert.Matches("Notification in 08:00:00: .+ - ", Log);
        Assert.Contains("Unibill Init SUCCESS", Log);
        Assert.Contains("Unibill OnTransactionsRestored SUCCESS", Log);
        Assert.Contains("Notification in 1.00:00:00: Congratulations - You have just unlocked Sauce.", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("HAS_PLAYED_FIRST_TIME"));
        // The prefs file starts empty, so a GameLastOpened within a minute of now must have been
        // written by this Start.
        Assert.True(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("GameLastOpened")) < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void MainMenuTurnsSoundOffAndOn()
    {
        Start();
        // One handler toggles both ways: the first tap mutes and shows MusicOff, the second
        // restores volume 1 and MusicOn.
        Tap("SoundOnBtnCallBack");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Find("MusicOff").activeSelf);
        Assert.False(Find("MusicOn").activeSelf);
        Tap("SoundOnBtnCallBack");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Find("MusicOff").activeSelf);
        Assert.True(Find("MusicOn").activeSelf);
    }

    [Fact]
    public void PrivacyPolicyOpensAndOkClosesIt()
    {
        Start();
        Tap("OnClickPrivacyPolicy");
        Assert.Equal("PrivacyPolicyPanel", Top);
        Tap("OnOkButtonClicked");
        Assert.Equal("MainMenuPanel", Top);
    }

    [Fact]
    public void MoreGamesShowFromMenuKitchenFrameAndEatingScreen()
    {
        Start();
        Tap("OnClickMoreGames");
        Kitchen();
        Stack("Patty1", "1.0");
        Tap("OnNextButtonClicked");
        // The frame's handler is OnclickMoreGames, a name that differs in case from the menu's
        // OnClickMoreGames.
        Tap("OnclickMoreGames");
        Tap("callEating");
        Tap("OnNextButtonClicked");
        // The eating screen arrives only after a short delay, so its button is tapped after
        // Wait(0.2f), as the Eating helper also does.
        Wait(0.2f);
        Tap("OnMoreGamesButtonClicked");
        // No Count came before, so all three taps (menu, frame, eating screen) fall in one window,
        // one Chartboost line each.
        Assert.Equal(3, Count("Chartboost: more apps shown at Default"));
    }

    [Fact]
    public void RateUsFillsStarsAndSendsMailOrStorePage()
    {
        Start();
        Tap("OnClickFeedBack");
        // The argument picks the star: "2" fills the first two stars and leaves three empty, read
        // in the child order of Stars.
        Tap("btnStarClicked", "2");
        Assert.Equal(new[] { "FullStar", "FullStar", "EmptyStar", "EmptyStar", "EmptyStar" },
            Find("Stars").transform.Cast<Transform>().Select(t => t.GetComponent<UITexture>().mainTexture.name));
        Tap("btnRate");
        Assert.Equal("MainMenuPanel", Top);
        Assert.Contains("?subject=Deficiencies%20in%20", Log);
        Assert.Equal(1, Count("OpenURL: mailto:"));
        // Four stars, and a pass where no star is tapped, both open the store page; Count clears
        // the log on each pass, so each pass must log exactly one market URL.
        foreach (string stars in new[] { "4", null })
        {
            Tap("OnClickFeedBack");
            if (stars != null)
                Tap("btnStarClicked", stars);
            Tap("btnRate");
            Assert.Equal(1, Count("OpenURL: market://details?id="));
        }
        Tap("OnClickFeedBack");
        Tap("btnNotNow");
        Assert.Equal("MainMenuPanel", Top);
        Assert.Equal(1, Count("Analytics: event Feedback / Not Now"));
    }

    [Fact]
    public void DailyRewardUnlocksOpensTheWheelAndIsTicked()
    {
        // Written into the fresh file before Start, these make a returning player last seen 25
        // hours ago, past the 24 hours RuleTests shows a reward needs.
        PlayerPrefs.SetInt("HAS_PLAYED_FIRST_TIME", 1);
        PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-25).ToString());
        Start();
        Assert.False(Locked("3_Sauce"));
        Assert.Contains("Notification in 1.00:00:00: Congratulations - You have just unlocked Lettuce", Log);
        // The popup appears within two seconds and names the rewarded item; closing it takes up to
        // a second.
        Wait(2);
        Assert.Equal("CongratulationPopUp", Top);
        Assert.Equal("Sauce", Text("ItemTag"));
        Tap("CongratulationCrossButtonClicked");
        Wait(1);
        Assert.Equal("MainMenuPanel", Top);
        Tap("OnClickDailyBonusBtn");
        Assert.True(Find("Tick0").activeSelf);
        Assert.False(Find("Tick1").activeSelf);
        Assert.True(Find("Tick7").activeSelf);
        Tap("OnCloseButtonClicked");
        Assert.Equal("MainMenuPanel", Top);
    }

    [Fact]
    public void SelectionLeadsToEachModeWithItsAds()
    {
        Start();
        // Clears the startup log so the first pass counts only its own ads; later passes count
        // from the previous check.
        Count("");
        foreach (string mode in new[] { "Kitchen", "Dressup", "Serving" })
        {
            Tap("OnClickPlay");
            Assert.Equal("SelectionScreenPanel", Top);
            Assert.Equal(1, Count("AdMob: interstitial game-over-interstitial shown"));
            Tap("On" + mode + "ButtonClicked");
            Assert.Equal(1, Count("AdMob: banner menu-banner shown"));
            // Two home taps, with handler names that differ in case, bring the game back to the
            // main menu before the next pass taps Play.
            Tap("OnclickHome");
            Tap("OnClickHome");
        }
        Assert.Equal("MainMenuPanel", Top);
    }

    [Fact]
    public void KitchenSwitchesGridsAndStacksAndDeletesPieces()
    {
        Start();
        Kitchen();
        Tap("OnSauceButtonClicked");
        Assert.True(Find("SauceGrid").activeSelf);
        Assert.False(Find("BunGrid").activeSelf);
        // A bun tapped on an empty stack becomes the base: it only changes BaseBun's texture and
        // adds no piece to Burger.
        Stack("2.0");
        Assert.Equal("2.0", Art("BaseBun"));
        Assert.Empty(Heights());
        // Pieces rise in steps of 17 from 27, and a closing bun sits 33 above the next free step:
        // Patty1 at 27, Sauce1 at 44, next step 61, so bun 1.0 lands at 94.
        Stack("Patty1", "Sauce1", "1.0");
        Assert.Equal(new[] { 27, 44, 94 }, Heights());
        Assert.True(Find("Next").activeSelf);
        // Next shows only while a closing bun tops the stack; delete removes that bun, and Cheese1
        // then takes the freed step 61.
        Tap("OnDeleteButtonClicked");
        Assert.Equal(new[] { 27, 44 }, Heights());
        Assert.False(Find("Next").activeSelf);
        Stack("Cheese1");
        Assert.Equal(new[] { 27, 44, 61 }, Heights());
    }

    [Fact]
    public void FinishedKitchenFrameSharesGoesHomeAndReplays()
    {
        Start();
        Kitchen();
        Stack("Patty1", "1.0");
        // Clears the log just before Next, so the interstitial count covers only finishing the
        // burger.
        Count("");
        Tap("OnNextButtonClicked");
        Assert.True(Find("Frame").activeSelf);
        Assert.False(Find("SidePanel").activeSelf);
        Assert.Equal(1, Count("AdMob: interstitial"));
        // Sharing swaps the frame's Home button for the Logo for one second.
        Tap("OnclickShare");
        Assert.Equal(1, Count("Share: the share sheet opens"));
        Assert.True(Find("Logo").activeSelf);
        Assert.False(Find("Frame/Home").activeSelf);
        Wait(1);
        Assert.False(Find("Logo").activeSelf);
        Assert.True(Find("Frame/Home").activeSelf);
        Tap("OnClickReplay");
        Assert.Equal("BurgurMakingPanel", Top);
        Assert.Empty(Heights());
        Assert.False(Find("Frame").activeSelf);
        Tap("OnclickHome");
        Assert.Equal("MainMenuPanel", Top);
    }

    [Fact]
    public void LockedItemUnlocksByVideo()
    {
        Start();
        Kitchen();
        // Sauce3's key 3_Sauce is absent on a fresh install, which Locked treats as locked, so the
        // tap opens the video offer instead of stacking.
        Stack("Sauce3");
        Assert.Equal("WatchVideoPopup", Top);
        Assert.Equal("Sauce", Text("ItemName"));
        Assert.Equal("Sauce3", Art("Item"));
        Tap("OnCancelButtonClicked");
        Assert.Equal("BurgurMakingPanel", Top);
        Assert.Empty(Heights());
        Stack("Sauce3");
        // A watched video writes the key at once, and the Congratz popup closes by itself within
        // six seconds, after which Sauce3 stacks.
        Tap("OnWatchVideoButtonClicked");
        Assert.Equal("CongratzPopup", Top);
        Assert.Equal("Sauce3", Art("Item"));
        Assert.False(Locked("3_Sauce"));
        Wait(6);
        Assert.Equal("BurgurMakingPanel", Top);
        Assert.False(Find("Sauce3/Lock").activeSelf);
        Stack("Sauce3");
        Assert.Single(Heights());
        // Sauce4 stays locked; buying iap_all_g149 from its offer fails because nothing was paid,
        // leaving the kitchen on top.
        Stack("Sauce4");
        Tap("OnStoreButtonClicked");
        Assert.Equal("StorePanel", Top);
        Tap("OnCloseButtonClicked");
        Stack("Sauce4");
        Tap("OnUnlockEverythingClicked");
        Assert.Equal("BurgurMakingPanel", Top);
        Assert.Equal(1, Count("Unibill OnPurchaseFailed : iap_all_g149"));
    }

    [Fact]
    public void UnavailableVideoAsksToTryLater()
    {
        // Makes the ad video report no fill; the Play constructor clears the variable for the next
        // test.
        Environment.SetEnvironmentVariable("ADMOB_VIDEO_NO_FILL", "1");
        Start();
        Kitchen();
        Stack("Sauce3");
        Tap("OnWatchVideoButtonClicked");
        Assert.Equal("TryLaterVideoPopup", Top);
        Assert.True(Locked("3_Sauce"));
        Tap("OnOKButtonClicked");
        Assert.Equal("BurgurMakingPanel", Top);
        Stack("Sauce3");
        Tap("OnWatchVideoButtonClicked");
        Tap("OnUnlockEverythingClicked");
        Assert.Equal("BurgurMakingPanel", Top);
        Assert.Equal(1, Count("Unibill OnPurchaseFailed : iap_all_g149"));
    }

    [Fact]
    public void StoreUnlocksByVideoRefusesUnpaidAndUnlocksAllWhenBought()
    {
        Start();
        Kitchen();
        Stack("Sauce3");
        Tap("OnStoreButtonClicked");
        Tap("OnCategoryTwoClicked");
        Assert.Equal("CongratzPopup", Top);
        Assert.Equal("Eggs Category", Text("ItemName"));
        Wait(4);
        // The popup is still on top, so the kitchen panel is found by type to see that the Egg
        // category appeared within four seconds.
        Assert.True(MainScene.Find(UnityEngine.Object.FindObjectOfType<BurgurMakingPanel>().gameObject, "Categories/Egg").activeSelf);
        Wait(2);
        Stack("Sauce3");
        Tap("OnStoreButtonClicked");
        // A category already unlocked has its watch button disabled; a locked one stays enabled.
        Assert.False(Find("Watch Eggs Category").GetComponent<UIButton>().isEnabled);
        Assert.True(Find("Watch Bacons Category").GetComponent<UIButton>().isEnabled);
        Count("");
        Tap("OnRestoreButtonClicked");
        Assert.Equal(1, Count("Unibill OnTransactionsRestored SUCCESS"));
        Tap("OnUnlockEverythingClicked");
        Assert.Equal(1, Count("the store answers iap_all_g149 unpaid"));
        Assert.False(InAppPurchases.Instance.EverythingUnlocked);
        Assert.True(Locked("3_Sauce"));

        // PayForTest marks the purchase paid; one frame lets the game take it, unlock every item
        // and category and destroy the banner.
        Unibiller.PayForTest(Unibiller.GetPurchasableItemById(InAppPurchases.SKU_PURCHASE_EVERYTHING));
        Host.Frame();
        Assert.Equal("StoreCongratzPopup", Top);
        Assert.True(InAppPurchases.Instance.EverythingUnlocked);
        Assert.False(Locked("3_Sauce") || Locked("7_Shoe"));
        Assert.True(GameManager.Instance.isCategoryThreeUnlocked);
        Assert.Equal(1, Count("AdMob: banner menu-banner destroyed"));
        Wait(6);
        Assert.Equal("BurgurMakingPanel", Top);
        Stack("Sauce3", "1.0");
        Tap("OnNextButtonClicked");
        // Everything is bought, so finishing a burger shows no interstitial in the window since
        // the banner check.
        Assert.Equal(0, Count("AdMob: interstitial"));
    }

    [Fact]
    public void SurpriseBoxOffersTheFirstLockedCategory()
    {
        Start();
        Kitchen();
        GameObject box = Find("SurprizeBox");
        // The box shows after 30 seconds in the kitchen: hidden at 29, shown at 30.
        Wait(29);
        Assert.False(box.activeSelf);
        Wait(1);
        Assert.True(box.activeSelf);
        Tap("OnSurprizeBoxClicked");
        Assert.Equal("WatchVideoPopup", Top);
        // It offers the first locked category; the video unlocks key 4_Category5, and four seconds
        // later categories[4] of the box's parent panel is active.
        Assert.Equal("Veggies Category", Text("ItemName"));
        Tap("OnWatchVideoButtonClicked");
        Assert.False(Locked("4_Category5"));
        Assert.False(box.activeSelf);
        Wait(4);
        Assert.True(box.transform.parent.GetComponent<BurgurMakingPanel>().categories[4].activeSelf);
        Assert.True(GameManager.Instance.isCategoryOneUnlocked);
    }

    [Fact]
    public void ToppingsCycleAndLeadToEating()
    {
        Start();
        Kitchen();
        Stack("Patty1", "1.0");
        Tap("OnNextButtonClicked");
        Tap("callEating");
        Assert.Equal("AddOnPanel", Top);
        AddOnPanel toppings = Panel<AddOnPanel>();
        // The burger copied onto the toppings panel has two children, the patty and the closing
        // bun.
        Assert.Equal(2, Find("BurgerHolder/Burger").transform.childCount);
        // Each tap moves a topping on by one image: one Fries or Table tap gives "2", two BG taps
        // "3", and five Coke taps come round to "1".
        foreach (string topping in new[] { "Coke", "Coke", "Coke", "Coke", "Coke", "Fries", "Table", "BG", "BG" })
            Tap("On" + topping + "ButtonClicked");
        Assert.Equal("1", Art("Drink"));
        Assert.Equal("3", Art("Background"));
        Tap("OnNextButtonClicked");
        Wait(0.2f);
        Assert.Equal("BurgurEatingPanel", Top);
        Assert.Equal(new[] { "1", "2", "2", "3" }, new[] { "Drink", "Fries", "Table", "Background" }.Select(Art));
        Assert.NotNull(GameManager.Instance.burgurImage);
        // The screenshot is kept as a copy, and the screen-sized original is freed.
        Texture2D shot = (Texture2D)typeof(AddOnPanel).GetField("tex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(toppings);
        Assert.NotNull(shot);
        // NotNull checks the reference, while Assert.False uses the object's bool conversion,
        // which is false for a destroyed Unity object.
        Assert.False(shot);
    }

    [Fact]
    public void EatingScreenRepeatsYummyAndGoesHomeOrReplays()
    {
        Start();
        Eating();
        Count("");
        // The yummy sound plays once within four seconds and once more in the next seven; each
        // Count covers only its own window.
        Wait(4);
        Assert.Equal(1, Count("yummySound once"));
        Wait(7);
        Assert.Equal(1, Count("yummySound once"));
        Tap("OnShareButtonClicked");
        Tap("OnMoreGamesButtonClicked");
        Assert.Contains("Share: the share sheet opens", Log);
        Assert.Equal(1, Count("Chartboost: more apps shown"));
        // Replay returns to an empty kitchen and stops the repeat, so seven seconds bring no yummy
        // sound.
        Tap("OnReplayButtonClicked");
        Assert.Equal("BurgurMakingPanel", Top);
        Assert.Empty(Heights());
        Wait(7);
        Assert.Equal(0, Count("yummySound once"));
        Stack("Patty1", "1.0");
        Tap("OnNextButtonClicked");
        Tap("callEating");
        Tap("OnNextButtonClicked");
        Wait(0.2f);
        Tap("OnHomeButtonClicked");
        Assert.Equal("MainMenuPanel", Top);
    }

    [Fact]
    public void DressUpDressesLocksDeletesAndFinishes()
    {
        Start();
        Tap("OnClickPlay");
        Tap("OnDressupButtonClicked");
        // Next stays hidden for the first three seconds of dressing up.
        Assert.False(Find("Next").activeSelf);
        Wait(3);
        Assert.True(Find("Next").activeSelf);
        Tap("OnCategoryClicked", "Hair");
        Assert.True(Find("HairScroll").activeSelf);
        Assert.False(Find("CapsScroll").activeSelf);
        // Here the argument is the button's path: hair 2 is worn at once, while cap 4 is locked
        // and opens the video offer.
        Tap("OnHairStylesButtonClicked", "HairGrid/2");
        Assert.Equal("2", Art("HairTexture"));
        Tap("OnCapsButtonClicked", "CapsGrid/4");
        Assert.Equal("WatchVideoPopup", Top);
        Assert.Equal("4", Art("Item"));
        Tap("OnCancelButtonClicked");
        Tap("OnBtnClickDelete");
        Assert.Equal("DefaultHair", Art("HairTexture"));
        Tap("OnNextButtonClicked");
        Assert.True(Find("FinalPanel").activeSelf);
        Assert.False(Find("SideGrid").activeSelf);
        Tap("OnClickShare");
        Assert.True(Find("Logo").activeSelf);
        Wait(1);
        Assert.False(Find("Logo").activeSelf);
        Tap("OnClickReplay");
        Assert.Equal("DressupPanel", Top);
        Assert.False(Find("FinalPanel").activeSelf);
        Tap("OnClickHome");
        Assert.Equal("MainMenuPanel", Top);
    }

    [Fact]
    public void ServingRoundTakesOrdersAndEndsOnFullBarOrClock()
    {
        Start();
        Tap("OnClickPlay");
        Tap("OnServingButtonClicked");
        ServingPanel round = Panel<ServingPanel>();
        // The clock stays at 60 and no ring plays until the instruction is dismissed.
        Wait(10);
        Assert.Equal("60", round.timeText.text);
        Assert.DoesNotContain("ringSound", Log);
        Tap("OnClickInstruction");
        // The customer with an order is the first one whose collider is enabled; FindIndex gives
        // -1 when none is.
        int seat = Array.FindIndex(round.pessangers, p => p.GetComponent<Collider>().enabled);
        Assert.True(round.redCircle[seat].gameObject.activeSelf);
        Tap("OnCharachterClicked", "Passengers/" + seat);
        Wait(1.2f);
        Assert.Equal(round.pos[seat].y, round.grid.transform.localPosition.y);

        // A customer tagged Burger wants meal "1", any other "2"; the wrong meal shows the red
        // screen, sounds the alarm and leaves the bar at 0.
        string right = round.pessangers[seat].tag == "Burger" ? "1" : "2";
        MainScene.Drop(right == "1" ? "2" : "1", seat.ToString());
        Assert.True(Find("RedScreen").activeSelf);
        Assert.Equal(1, Count("alarmSound once"));
        Assert.Equal(0, round.progressBar.fillAmount);
        // Each right meal adds about 0.067, checked to three decimals (meal 3 gives 0.201); a
        // frame after each drop lets the next customer order.
        for (int meals = 1; meals <= 15; meals++)
        {
            MainScene.Drop(right, seat.ToString());
            Assert.Equal(meals, round.mealCounter);
            Assert.Equal(0.067f * meals, round.progressBar.fillAmount, 3);
            Host.Frame();
            seat = Array.FindIndex(round.pessangers, p => p.GetComponent<Collider>().enabled);
            right = seat < 0 ? null : round.pessangers[seat].tag == "Burger" ? "1" : "2";
        }
        Assert.True(round.youWin.activeSelf);
        Assert.True(round.frame.activeSelf);
        // The round is over: no new order, and the clock no longer runs out to a loss.
        Assert.Equal(-1, seat);
        // Winning shows the interstitial once; 62 more seconds leave the clock text unchanged,
        // with no loss and no ring.
        string time = round.timeText.text;
        Assert.Equal(1, Count("interstitial game-over-interstitial shown"));
        Wait(62);
        Assert.Equal(time, round.timeText.text);
        Assert.False(round.youLose.activeSelf);
        Assert.Equal(0, Count("ringSound"));

        Tap("OnClickReplay");
        // Replay builds a new ServingPanel, so round is read again from the top panel.
        round = Panel<ServingPanel>();
        Tap("OnClickInstruction");
        // The replayed clock runs out between 58 and 62 seconds after the instruction, and after
        // the loss it stays at "0" with no further interstitial or ring.
        Wait(58);
        Assert.False(round.frame.activeSelf);
        Wait(4);
        Assert.True(round.youLose.activeSelf);
        Assert.True(round.frame.activeSelf);
        Assert.Equal("0", round.timeText.text);
        Count("");
        Wait(5);
        Assert.Equal("0", round.timeText.text);
        Assert.Equal(0, Count("interstitial"));
        Assert.Equal(0, Count("ringSound"));
    }

    [Fact]
    public void PauseHoldsTimedCallsUntilUnpaused()
    {
        Start();
        Eating();
        Count("");
        // Ten paused seconds play nothing, and after unpausing the held sound plays within four.
        Tap("PauseGame");
        Wait(10);
        Assert.Equal(0, Count("yummySound once"));
        Tap("UnPauseGame");
        Wait(4);
        Assert.Equal(1, Count("yummySound once"));
    }
}
