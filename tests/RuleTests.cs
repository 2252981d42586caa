/*
 * Checks single rules directly: BaseItem lock persistence, the kitchen's stack limit, popups
 * versus replaced panels in navigation, the hours between daily bonuses, and a purchase lasting
 * across a relaunch. A relaunch is Host.Reset then Start within one test, which keeps the test's
 * prefs file.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void AnItemStaysUnlockedOnceUnlocked()
    {
        // Once unlocked, an item cannot be locked again, and a new item with the same id and name
        // starts unlocked; the same id with another name does not share it.
        BaseItem item = new BaseItem("9", "Test", BaseItem.CurrencyType.Default, 0, true);
        Assert.True(item.isLocked);
        item.isLocked = false;
        item.isLocked = true;
        Assert.False(item.isLocked);
        Assert.False(new BaseItem("9", "Test", BaseItem.CurrencyType.Default, 0, true).isLocked);
        Assert.False(new BaseItem("8", "Test", BaseItem.CurrencyType.Default, 0, false).isLocked);
        Assert.True(new BaseItem("8", "Other", BaseItem.CurrencyType.Default, 0, true).isLocked);
    }

    [Fact]
    public void KitchenStacksSixteenPiecesThenOnlyAClosingBun()
    {
        Start();
        Kitchen();
        // A closing bun ends the burger, so Sauce1 after it is refused with an alarm.
        Stack("Patty1", "1.0", "Sauce1");
        Assert.Equal(2, Heights().Length);
        Assert.Equal(1, Count("alarmSound once"));
        Tap("OnDeleteButtonClicked");
        Wait(2);
        // Patty1 and fifteen Cheese1 make sixteen pieces; a seventeenth is refused, and the red
        // screen disables the bun buttons for two seconds.
        Stack(Enumerable.Repeat("Cheese1", 15).ToArray());
        Stack("Sauce1");
        Assert.Equal(16, Heights().Length);
        Assert.True(Find("RedScreen").activeSelf);
        Assert.False(Find("BunGrid/2.0").GetComponent<Collider>().enabled);
        Assert.Equal(1, Count("alarmSound once"));
        Wait(2);
        Assert.False(Find("RedScreen").activeSelf);
        Assert.True(Find("BunGrid/2.0").GetComponent<Collider>().enabled);
        Stack("2.0");
        Assert.Equal(17, Heights().Length);
        // The bun sits at the seventeenth step plus 33: 27 + 16 * 17 + 33 = 332; a further bun is
        // refused with an alarm.
        Assert.Equal(27 + 16 * 17 + 33, Heights().Last());
        Assert.True(Find("Next").activeSelf);
        Stack("3.0");
        Assert.Equal(17, Heights().Length);
        Assert.Equal(1, Count("alarmSound once"));
    }

    [Fact]
    public void PopupsOpenOverThePanelAndOthersReplaceIt()
    {
        Start();
        GameNavigationController navigation = GameNavigationController.Instance;
        GameObject menu = MainScene.Top;
        // Popups open over the menu, so popping both gives back the same menu object.
        navigation.PushPanel(State.PrivacyPolicy);
        navigation.PushPanel(State.RateUsPopUp);
        Host.Frame();
        Assert.Equal("RateScript", Top);
        navigation.PopMenu();
        navigation.PopMenu();
        Host.Frame();
        Assert.Same(menu, MainScene.Top);

        // Other panels replace the one below, destroying the menu so it compares equal to null;
        // the store opens over the kitchen.
        navigation.PushPanel(State.SelectionScene);
        navigation.PushPanel(State.BurgurMakingPanel);
        navigation.PushPanel(State.Store);
        Host.Frame();
        Assert.True(menu == null);
        Assert.Equal(new[] { "BurgurMakingPanel", "StorePanel" }, navigation.transform.Cast<Transform>().Select(t => t.name));
        navigation.PopMenu();
        navigation.PopMenu();
        Host.Frame();
        Assert.Equal("SelectionScreenPanel", Top);

        navigation.PushPanel(State.DressUpPanel);
        navigation.PopMenuToState(State.MainMenu);
        Host.Frame();
        Assert.Equal(new[] { "MainMenuPanel" }, navigation.transform.Cast<Transform>().Select(t => t.name));
    }

    [Fact]
    public void DailyBonusWaitsItsHoursAndGivesTheFirstLockedReward()
    {
        PlayerPrefs.SetInt("HAS_PLAYED_FIRST_TIME", 1);
        // 23 hours is too soon: no popup, and Sauce stays locked.
        PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-23).ToString());
        Start();
        Wait(3);
        Assert.Equal("MainMenuPanel", Top);
        Assert.True(Locked("3_Sauce"));

        // At 24 hours the reward passes Sauce, already unlocked, and goes to Lettuce3, setting
        // DailyBonusIndex to 2.
        PlayerPrefs.SetString("3_Sauce", "False");
        PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-24).ToString());
        PlayerPrefs.Save();
        Host.Reset();
        Start();
        Assert.False(Locked("3_Lettuce3"));
        Assert.Equal(2, PlayerPrefs.GetInt("DailyBonusIndex"));
        Assert.Contains("You have just unlocked Cheese", Log);
        Wait(5);
        Assert.Equal("Lettuce", Find("ItemTag").GetComponent<UILabel>().text);
        // The wheel turns twice plus one ninth: 720 + 360 / 9 = 760 degrees.
        Assert.Equal(720 + 360 / 9, Find("Wheel").transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void BoughtGameStaysWithoutBannerAndInterstitials()
    {
        Start();
        // Count clears the first launch's log, so the checks on Log see only the relaunch.
        Unibiller.PayForTest(Unibiller.GetPurchasableItemById(InAppPurchases.SKU_PURCHASE_EVERYTHING));
        Host.Reset();
        Count("");
        Start();
        Tap("OnClickPlay");
        Tap("OnKitchenButtonClicked");
        Stack("Patty1", "1.0");
        Tap("OnNextButtonClicked");
        Assert.DoesNotContain("AdMob: banner", Log);
        Assert.DoesNotContain("AdMob: interstitial", Log);
        Assert.True(GameManager.Instance.isCategoryThreeUnlocked);
        Assert.False(Locked("7_Hair"));
    }
}
