/*
 * Tracks one owned copy of a shop item: its health, whether it is placed, how often it was used
 * and which cats it has drawn, with cat ids kept free of duplicates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InventoryItem {

	public string id;
	public string name;
	public int health;
	public bool isPlaced;
	public int usedCount;
	/// <summary>
	/// Starts as an empty list in both constructors, so AddAttractedCatIfNew can scan it without a
	/// null check unless the setter assigns null.
	/// </summary>
	public List<string> catsAttracted; //catids

	public InventoryItem(){
		id = String.Empty;
		name = String.Empty;
		health = 0;
		isPlaced = false;
		usedCount = 0;
		catsAttracted = new List<string>();
	}

	public InventoryItem(string id, string name){
		this.id = id;
		this.name = name;
		// DataController.Controller must already exist when this runs, because starting health is
		// read from it; the parameterless constructor leaves health at 0 instead.
		this.health = DataController.Controller.GetMaxHealthForItem(id);
		this.isPlaced = false;
		this.usedCount = 0;
		this.catsAttracted = new List<string>();
	}

	public string Id{
		get { return id; }
	}

	public string Name{
		get { return name; }
		set { name = value; }
	}

	public int Health{
		get { return health; }
		set { health = value; }
	}

	public bool IsPlaced{
		get { return isPlaced; }
		set { isPlaced = value; }
	}

	public int UsedCount{
		get { return usedCount; }
		set { usedCount = value; }
	}

	public List<string> CatsAttracted{
		get { return catsAttracted; }
		set { catsAttracted = value; }
	}

	/// <summary>
	/// Scans the whole list with ordinal string equality and appends only when no match is found,
	/// so calling it twice with "a" leaves one "a".
	/// </summary>
	public void AddAttractedCatIfNew(string catId){
		bool isPresent = false;
		foreach(string s in catsAttracted){
			if (s == catId){
				isPresent = true;
			}
		}

		if (!isPresent){
			catsAttracted.Add(catId);
		}
	}
}
