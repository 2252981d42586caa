/*
 * Builds the fixed item tables the game reads, with one static method per group. Each method
 * creates a new Dictionary from string key to BaseItem on every call, so callers never share an
 * instance and an edit to one returned table does not reach another. GameManager.Awake calls every
 * method once and keeps the results in its fields. All entries pass BaseItem.CurrencyType.Default
 * and 0 for the third and fourth arguments, so the tables differ only in their keys, id strings,
 * names and final boolean.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider
{
    /// <summary>
    /// Maps each ingredient group name to a BaseItem whose id runs from "0" to "7" in insertion
    /// order and whose name is CategoryN with N one higher than the id. For example, "Patty" has id
    /// "3" and name "Category4". Keys must be looked up with the spelling written here, including
    /// "Letuce".
    /// </summary>
    public static Dictionary<string, BaseItem> GetCategoriesDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        // Dictionary.Add throws ArgumentException on a repeated key, so a duplicated key in any of
        // these tables fails the whole call; each new entry needs its own key string.
        temp.Add("Sauce", new BaseItem("0", "Category1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Letuce", new BaseItem("1", "Category2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Cheese", new BaseItem("2", "Category3", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Patty", new BaseItem("3", "Category4", BaseItem.CurrencyType.Default, 0, false));
        // Veggies, Egg and Bacon are the only categories passing true as the last argument; the
        // other five pass false.
        temp.Add("Veggies", new BaseItem("4", "Category5", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Egg", new BaseItem("5", "Category6", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Bacon", new BaseItem("6", "Category7", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Bun", new BaseItem("7", "Category8", BaseItem.CurrencyType.Default, 0, false));

        return temp;
    }

    /// <summary>
    /// Every sauce shares the name "Sauce", unlike the lettuce, cheese, patty, egg, veggie and
    /// bacon tables where the name equals the key, so only the key or id tells sauces apart.
    /// </summary>
    public static Dictionary<string, BaseItem> GetSaucesDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Sauce1", new BaseItem("1", "Sauce", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Sauce2", new BaseItem("2", "Sauce", BaseItem.CurrencyType.Default, 0, false));
        // Sauce3 and Sauce4 pass true as the last argument; the lettuce, cheese and patty tables
        // follow the same pattern of false for the first two entries and true for the last two.
        temp.Add("Sauce3", new BaseItem("3", "Sauce", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Sauce4", new BaseItem("4", "Sauce", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }
    /// <summary>
    /// The method name keeps the single-t spelling while its keys use "Lettuce1" to "Lettuce4", so
    /// lookups must not mix the two spellings.
    /// </summary>
    public static Dictionary<string, BaseItem> GetLetuceDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Lettuce1", new BaseItem("1", "Lettuce1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Lettuce2", new BaseItem("2", "Lettuce2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Lettuce3", new BaseItem("3", "Lettuce3", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Lettuce4", new BaseItem("4", "Lettuce4", BaseItem.CurrencyType.Default, 0, true));

        return temp;
    }
    /// <summary>
    /// Same four-entry shape as the lettuce table: ids "1" to "4", names equal to keys, and true
    /// only for the third and fourth entries.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCheeseDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Cheese1", new BaseItem("1", "Cheese1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Cheese2", new BaseItem("2", "Cheese2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Cheese3", new BaseItem("3", "Cheese3", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Cheese4", new BaseItem("4", "Cheese4", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }
    /// <summary>
    /// Four patties following the lettuce and cheese pattern, with ids starting at "1" rather than
    /// the "0" used by the categories table.
    /// </summary>
    public static Dictionary<string, BaseItem> GetPattiesDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Patty1", new BaseItem("1", "Patty1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Patty2", new BaseItem("2", "Patty2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Patty3", new BaseItem("3", "Patty3", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("Patty4", new BaseItem("4", "Patty4", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }
    /// <summary>
    /// Unlike the sauce, lettuce, cheese and patty tables, all four eggs pass false as the last
    /// argument.
    /// </summary>
    public static Dictionary<string, BaseItem> GetEggsDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Egg1", new BaseItem("1", "Egg1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Egg2", new BaseItem("2", "Egg2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Egg3", new BaseItem("3", "Egg3", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Egg4", new BaseItem("4", "Egg4", BaseItem.CurrencyType.Default, 0, false));
        return temp;
    }
    /// <summary>
    /// The largest table, with ten entries, all passing false as the last argument.
    /// </summary>
    public static Dictionary<string, BaseItem> GetVeggiesDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Veggies1", new BaseItem("1", "Veggies1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies2", new BaseItem("2", "Veggies2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies3", new BaseItem("3", "Veggies3", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies4", new BaseItem("4", "Veggies4", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies5", new BaseItem("5", "Veggies5", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies6", new BaseItem("6", "Veggies6", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies7", new BaseItem("7", "Veggies7", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies8", new BaseItem("8", "Veggies8", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Veggies9", new BaseItem("9", "Veggies9", BaseItem.CurrencyType.Default, 0, false));
        // The tenth id is the two-character string "10"; ids are strings, so comparing or sorting
        // them as text places "10" between "1" and "2".
        temp.Add("Veggies10", new BaseItem("10", "Veggies10", BaseItem.CurrencyType.Default, 0, false));
        return temp;
    }
    /// <summary>
    /// Four bacon entries, all false in the last argument, matching the egg and veggie tables.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBaconsDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("Bacon1", new BaseItem("1", "Bacon1", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Bacon2", new BaseItem("2", "Bacon2", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Bacon3", new BaseItem("3", "Bacon3", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("Bacon4", new BaseItem("4", "Bacon4", BaseItem.CurrencyType.Default, 0, false));
        return temp;
    }


    /// <summary>
    /// The clothing tables from here on are keyed by the id string itself, "1" to "7", and every
    /// entry in a table shares one name. A lookup therefore uses the id as the key, for example
    /// capsDictionary["4"].
    /// </summary>
    public static Dictionary<string, BaseItem> GetCapsDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("1", new BaseItem("1", "cap", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("2", new BaseItem("2", "cap", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("3", new BaseItem("3", "cap", BaseItem.CurrencyType.Default, 0, false));
        // In the caps table, only ids "4" and "7" pass true as the last argument.
        temp.Add("4", new BaseItem("4", "cap", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("5", new BaseItem("5", "cap", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("6", new BaseItem("6", "cap", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("7", new BaseItem("7", "cap", BaseItem.CurrencyType.Default, 0, true));
        return temp;

    }
    /// <summary>
    /// Full dress entries pass true for ids "3" and "7", the same ids as the scarf and shoe tables.
    /// </summary>
    public static Dictionary<string, BaseItem> GetFullDressDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("1", new BaseItem("1", "FullDress", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("2", new BaseItem("2", "FullDress", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("3", new BaseItem("3", "FullDress", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("4", new BaseItem("4", "FullDress", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("5", new BaseItem("5", "FullDress", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("6", new BaseItem("6", "FullDress", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("7", new BaseItem("7", "FullDress", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }
    /// <summary>
    /// Hair is the only clothing table with three true entries: ids "3", "6" and "7".
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("1", new BaseItem("1", "Hair", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("2", new BaseItem("2", "Hair", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("3", new BaseItem("3", "Hair", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("4", new BaseItem("4", "Hair", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("5", new BaseItem("5", "Hair", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("6", new BaseItem("6", "Hair", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("7", new BaseItem("7", "Hair", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }

    /// <summary>
    /// Seven scarf entries, true only for ids "3" and "7".
    /// </summary>
    public static Dictionary<string, BaseItem> GetScarfDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("1", new BaseItem("1", "Scarf", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("2", new BaseItem("2", "Scarf", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("3", new BaseItem("3", "Scarf", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("4", new BaseItem("4", "Scarf", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("5", new BaseItem("5", "Scarf", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("6", new BaseItem("6", "Scarf", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("7", new BaseItem("7", "Scarf", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }
    /// <summary>
    /// Seven shoe entries, true only for ids "3" and "7", the same shape as the scarf and full
    /// dress tables apart from the name.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShoeDictionary()
    {
        Dictionary<string, BaseItem> temp = new Dictionary<string, BaseItem>();
        temp.Add("1", new BaseItem("1", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("2", new BaseItem("2", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("3", new BaseItem("3", "Shoe", BaseItem.CurrencyType.Default, 0, true));
        temp.Add("4", new BaseItem("4", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("5", new BaseItem("5", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("6", new BaseItem("6", "Shoe", BaseItem.CurrencyType.Default, 0, false));
        temp.Add("7", new BaseItem("7", "Shoe", BaseItem.CurrencyType.Default, 0, true));
        return temp;
    }
}
