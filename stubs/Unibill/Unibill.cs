// Stand-in for the Unibill in-app purchase plug-in: no store is reached. Initialise reads the
// shipped inventory (Resources/unibillInventory.json); the store answers every purchase unpaid.
// Only a test's own call (PayForTest) can complete a purchase, and restore gives back only that.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Purchases move through the static events: initiatePurchase always raises onPurchaseFailed,
/// PayForTest records the id and raises onPurchaseCompleteEvent, and restoreTransactions replays
/// the paid items still in the inventory before reporting true; Reset drops every handler and
/// payment but keeps the loaded inventory.
/// </summary>
public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem
{
    public string Id { get; private set; }
    internal PurchasableItem(string id) { Id = id; }
}

namespace Unibill
{
    public class PurchaseEvent
    {
        public PurchasableItem PurchasedItem { get; private set; }
        internal PurchaseEvent(PurchasableItem item) { PurchasedItem = item; }
    }

    public class PurchaseFailedEvent
    {
        public PurchasableItem PurchasedItem { get; private set; }
        internal PurchaseFailedEvent(PurchasableItem item) { PurchasedItem = item; }
    }
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<bool> onTransactionsRestored;
    public static event Action<Unibill.PurchaseEvent> onPurchaseCompleteEvent;
    public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
    public static event Action<PurchasableItem> onPurchaseRefunded;

    static List<PurchasableItem> inventory = new List<PurchasableItem>();
    static readonly HashSet<string> paid = new HashSet<string>();

    public static void Initialise()
    {
        TextAsset json = Resources.Load<TextAsset>("unibillInventory.json");
        inventory = json == null ? new List<PurchasableItem>() : JsonDocument.Parse(json.text).RootElement.GetProperty("purchasableItems")
            .EnumerateArray().Select(item => new PurchasableItem(item.GetProperty("id").GetString())).ToList();
        onBillerReady?.Invoke(inventory.Count > 0 ? UnibillState.SUCCESS : UnibillState.CRITICAL_ERROR);
    }

    public static PurchasableItem GetPurchasableItemById(string id) { return inventory.FirstOrDefault(item => item.Id == id); }

    public static void initiatePurchase(PurchasableItem item)
    {
        Debug.Log("Unibill: the store answers " + item.Id + " unpaid");
        onPurchaseFailed?.Invoke(new Unibill.PurchaseFailedEvent(item));
    }

    public static void restoreTransactions()
    {
        foreach (PurchasableItem item in inventory.Where(item => paid.Contains(item.Id)))
            onPurchaseCompleteEvent?.Invoke(new Unibill.PurchaseEvent(item));
        onTransactionsRestored?.Invoke(true);
    }

    /// <summary>
    /// For tests only: the store takes the payment for the item and completes its purchase.
    /// </summary>
    internal static void PayForTest(PurchasableItem item)
    {
        paid.Add(item.Id);
        onPurchaseCompleteEvent?.Invoke(new Unibill.PurchaseEvent(item));
    }

    internal static void Reset()
    {
        onBillerReady = null;
        onTransactionsRestored = null;
        onPurchaseCompleteEvent = null;
        onPurchaseFailed = null;
        onPurchaseRefunded = null;
        paid.Clear();
    }
}
