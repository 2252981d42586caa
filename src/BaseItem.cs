/*
 * Holds a shop item's id, name, currency and price; its lock state is kept in PlayerPrefs under
 * the key "id_itemName" and counts as locked when no value is stored.
 */
using UnityEngine;

public class BaseItem
{
	public enum CurrencyType
	{
		Default = 0,
		XP = 1,
		Coins = 2,
		Gems = 3
	}
	
	public string id;
	public string itemName;
	public CurrencyType currencyType;
	public float price;
	
	public BaseItem()
	{
		
	}
	
	public BaseItem( string id, string itemName, CurrencyType currencyType, float price, bool isLocked )
	{
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		// This goes through the PlayerPrefs setter, so constructing an item with false unlocks it
		// in saved data.
		this.isLocked =  isLocked;
	}
	
	public bool isLocked
	{
		get
		{
			return PlayerPrefs.GetString( id+"_"+itemName, "True" ).CompareTo("True") == 0;
		}
		set
		{
			bool locked = PlayerPrefs.GetString( id+"_"+itemName, "True" ).CompareTo("True") == 0;
			
			// Setting true writes only when the item is already locked, so an item stored as
			// "False" stays unlocked.
			if ( value && locked )
			{
				PlayerPrefs.SetString( id+"_"+itemName, "True" );
			}
			else if ( !value )
			{
				PlayerPrefs.SetString( id+"_"+itemName, "False" );
			}
		}
	}

}
