/*
 * Describes one cat: its id and name, whether the player has seen it, whether it sits in a slot
 * right now, how many visits it has made and when it was last met. Both constructors give an
 * unseen, absent cat with no visits, last met at DateTime.MinValue, which stands for never.
 */
using UnityEngine;
using System;

public class Cat {

	public string id;
	public string name;
	/// <summary>
	/// Set by DataController.UpdateSeen once the cat has been in a slot. Unseen cats show the
	/// unknown picture in the album and in the mailbox.
	/// </summary>
	public bool seen;
	/// <summary>
	/// True while the cat is in a slot, so the sync never puts it in two slots at once.
	/// </summary>
	public bool isPresent;
	public int timesVisited;
	/// <summary>
	/// Written both when the cat arrives and when it leaves.
	/// </summary>
	public DateTime lastMet;

	public Cat(){
		this.id = string.Empty;
		this.name = string.Empty;
		this.seen = false;
		this.isPresent = false;
		this.timesVisited = 0;
		this.lastMet = DateTime.MinValue;
	}

	public Cat(string id, string name){
		this.id = id;
		this.name = name;
		this.seen = false;
		this.isPresent = false;
		this.timesVisited = 0;
		this.lastMet = DateTime.MinValue;
	}

	public string Id{
		get { return id; }
	}

	public string Name{
		get { return name; }
		set { name = value; }
	}

	public bool Seen{
		get { return seen; }
		set { seen = value; }
	}

	public bool IsPresent{
		get { return isPresent; }
		set { isPresent = value; }
	}

	public int TimesVisited{
		get { return timesVisited; }
		set { timesVisited = value; }
	}

	public DateTime LastMet{
		get { return lastMet; }
		set { lastMet = value; }
	}

}
