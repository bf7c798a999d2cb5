/*
 * Holds the player's whole game state: balances, settings, cats, owned and shop items, pending
 * gifts, slots, tutorial progress and language. Each lookup by id scans its list in order and
 * returns the first match or null, so it takes linear time and sees only the first of any
 * duplicate ids. The list setters swap in a new list object, so code still holding the old list no
 * longer sees the model's changes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Model
{

	public int coinBalance;
	public int diamondBalance;

	public bool isGyroscopeEnabled;
	
	public bool isMusicOn;
	public bool isSoundOn;

	public List<Cat> cats;
	public List<InventoryItem> inventoryItems;
	public List<ShopItem> shopItems;
	public List<Gift> gifts;
	public List<Placeholder> placeholders;
	public string draggedItemId;

	public DateTime lastSync;
	public GlobalVariables.TutorialState tutState;
	public GlobalVariables.Language lang;

	public Model ()
	{
		coinBalance = 0;
		diamondBalance = 0;
		isGyroscopeEnabled = false;
		isMusicOn = true;
		isSoundOn = true;
		cats = new List<Cat>();
		inventoryItems = new List<InventoryItem>();
		shopItems = new List<ShopItem>();
		gifts = new List<Gift>();
		placeholders = new List<Placeholder>();
		draggedItemId = string.Empty;
		// A new model's last sync time is the moment it was created, in local time.
		lastSync = DateTime.Now;
		tutState = GlobalVariables.TutorialState.START;
		lang = GlobalVariables.Language.ENGLISH;
	}

	public Cat GetCatWithId(string id){
		foreach(Cat c in cats){
			if (c.Id.Equals(id)){
				return c;
			}
		}
		return null;
	}

	public ShopItem GetShopItemWithId(string itemId){
		foreach(ShopItem c in shopItems){
			if (c.Id.Equals(itemId)){
				return c;
			}
		}
		return null;
	}

	/// <summary>
	/// A null id never matches, because string Equals returns false for null; an item whose own Id
	/// is null would throw here instead.
	/// </summary>
	public InventoryItem GetInventoryItemWithId(string id){
		foreach(InventoryItem c in inventoryItems){
			if (c.Id.Equals(id)){
				return c;
			}
		}
		return null;
	}

	public Placeholder GetPlaceholderWithId(string id){
		foreach(Placeholder c in placeholders){
			if (c.Id.Equals(id)){
				return c;
			}
		}
		return null;
	}

	public int CoinBalance {
		get
		{
			return coinBalance;
		}
		set
		{
			coinBalance = value;
		}
	}

	public int DiamondBalance {
		get
		{
			return diamondBalance;
		}
		set
		{
			diamondBalance = value;
		}
	}

	public bool IsGyroscopeEnabled {
		get
		{
			return isGyroscopeEnabled;
		}
		set
		{
			isGyroscopeEnabled = value;
		}
	}

	public bool IsMusicOn {
		get
		{
			return isMusicOn;
		}
		set
		{
			isMusicOn = value;
		}
	}

	public bool IsSoundOn {
		get
		{
			return isSoundOn;
		}
		set
		{
			isSoundOn = value;
		}
	}

	public List<Cat> Cats {
		get
		{
			return cats;
		}
		set
		{
			cats = value;
		}
	}

	public List<InventoryItem> InventoryItems {
		get
		{
			return inventoryItems;
		}
		set
		{
			inventoryItems = value;
		}
	}

	public List<ShopItem> ShopItems {
		get
		{
			return shopItems;
		}
		set
		{
			shopItems = value;
		}
	}

	public List<Gift> Gifts{
		get
		{
			return gifts;
		}
		set
		{
			gifts = value;
		}
	}

	public List<Placeholder> Placeholders{
		get
		{
			return placeholders;
		}
		set
		{
			placeholders = value;
		}
	}

	/// <summary>
	/// Returns the placed item of the first FOOD slot whose PlacedItemId isn't empty, or an empty
	/// string when no food is placed. A null PlacedItemId passes the check and is returned as null.
	/// </summary>
	public string FoodItemId{
		get
		{
			foreach(Placeholder p in placeholders){
				if (p.Type == GlobalVariables.Slot.FOOD && p.PlacedItemId != string.Empty){
					return p.PlacedItemId;
				}
			}
			return string.Empty;
		}
	}

	
	public DateTime LastSync {
		get
		{
			return lastSync;
		}
		set
		{
			lastSync = value;
		}
	}

	public GlobalVariables.TutorialState TutState {
		get
		{
			return tutState;
		}
		set
		{
			tutState = value;
		}
	}

	public GlobalVariables.Language Lang {
		get
		{
			return lang;
		}
		set
		{
			lang = value;
		}
	}
}
