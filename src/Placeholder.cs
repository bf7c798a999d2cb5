/*
 * Describes one slot where an item can be placed and a cat can sit: its kind, its state, the
 * placed item and current cat ids, and animator bookkeeping. The parameterless constructor gives a
 * hidden, DISABLED single slot with no id, while the id constructor gives a hidden, EMPTY slot of
 * the given type. Both start with no item, no cat and animation state 0.
 */
using UnityEngine;
using System;

public class Placeholder {

	public string id;
	public bool isVisible;
	public GlobalVariables.Slot type;
	public GlobalVariables.SlotState state;
	/// <summary>
	/// An empty string means no item is placed, which is how Model.FoodItemId tests it.
	/// </summary>
	public string placedItemId;
	public string currentCatId;
	/// <summary>
	/// Starts at 0 in both constructors.
	/// </summary>
	public int animationStateId; //animator Integer
	/// <summary>
	/// Starts empty, meaning no cat has been recorded yet.
	/// </summary>
	public string lastCatWithAnimation;

	public Placeholder(){
		this.id = string.Empty;
		this.isVisible = false;
		this.type = GlobalVariables.Slot.SINGLE;
		this.state = GlobalVariables.SlotState.DISABLED;
		this.placedItemId = string.Empty;
		this.currentCatId = string.Empty;
		this.lastCatWithAnimation = string.Empty;
		this.animationStateId = 0;
	}

	public Placeholder(string id, GlobalVariables.Slot type){
		this.id = id;
		this.isVisible = false;
		this.type = type;
		this.state = GlobalVariables.SlotState.EMPTY;
		this.placedItemId = string.Empty;
		this.currentCatId = string.Empty;
		this.lastCatWithAnimation = string.Empty;
		this.animationStateId = 0;
	}


	public string Id{
		get { return id; }
		set { id = value; }
	}

	public bool IsVisible{
		get { return isVisible; }
		set { isVisible = value; }
	}

	public GlobalVariables.Slot Type{
		get { return type; }
		set { type = value; }
	}

	public GlobalVariables.SlotState State{
		get { return state; }
		set { state = value; }
	}

	public string PlacedItemId{
		get { return placedItemId; }
		set { placedItemId = value; }
	}

	public string CurrentCatId{
		get { return currentCatId; }
		set { currentCatId = value; }
	}

	public string LastCatWithAnimation{
		get { return lastCatWithAnimation; }
		set { lastCatWithAnimation = value; }
	}

	public int AnimationStateId{
		get { return animationStateId; }
		set { animationStateId = value; }
	}
	
}
