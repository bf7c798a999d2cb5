/*
 * Holds one gift of coins or diamonds from a named sender. The parameterless constructor leaves
 * every field blank, while the other gives each new gift a fresh GUID string as its id.
 */
using UnityEngine;
using System;

public class Gift {

	public string id;
	public string from;
	public int amount;
	public GlobalVariables.Currency currency;
	

	public Gift(){
		this.id = string.Empty;
		this.from = string.Empty;
		this.amount = 0;
		this.currency = GlobalVariables.Currency.COIN;
	}

	public Gift(string from, int amount, GlobalVariables.Currency currency){
		// A new GUID per gift keeps ids distinct even when two gifts share the same sender, amount
		// and currency.
		this.id = System.Guid.NewGuid().ToString();
		this.from = from;
		this.amount = amount;
		this.currency = currency;
	}

	public string Id{
		get { return id; }
	}

	public string From{
		get { return from; }
	}

	public int Amount{
		get { return amount; }
	}

	public GlobalVariables.Currency Currency{
		get { return currency; }
	}

}
