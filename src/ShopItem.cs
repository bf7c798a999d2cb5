/*
 * Represents one catalogue entry by id and name, with a bought flag that starts false; after
 * construction the id changes only through the public field.
 */
using UnityEngine;
using System;

public class ShopItem {

	public string id;
	public string name;
	public bool isBought;

	public ShopItem(){
		this.id = String.Empty;
		this.name = String.Empty;
		this.isBought = false;
	}

	public ShopItem(string id, string name){
		this.id = id;
		this.name = name;
		this.isBought = false;
	}

	public string Id{
		get { return id; }
	}

	public string Name{
		get { return name; }
		set { name = value; }
	}

	public bool IsBought{
		get { return isBought; }
		set { isBought = value; }
	}

}
