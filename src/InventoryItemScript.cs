/*
 * One item tile in the inventory. A single tap shows the item's description in the shared
 * description box, and a second tap within half a second enters placing mode for the item. ItemId
 * must be assigned before taps arrive.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemScript : MonoBehaviour 
{
	public GameObject inventoryItemDescriptionPrefab;

	private int buttonCount;
	private float buttonCooler;

	private string itemId;

	GameObject inventoryDescriptionArea;
	GameObject background;
	PlacingModeScript placingMode;

	// Use this for initialization
	void Start () 
	{
		buttonCount = 0;
		buttonCooler = 0.5f;
		inventoryDescriptionArea = GameObject.Find("Inventory/DescriptionBox");
		background = GameObject.Find("Background");
		placingMode = background.GetComponent<PlacingModeScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		DetectPressCount();
	}

	/// <summary>
	/// Counts the half-second tap window down each frame and forgets the tap count once the window
	/// expires.
	/// </summary>
	public void DetectPressCount()
	{
		if (buttonCooler > 0)
		{
			buttonCooler -= 1 * Time.deltaTime;
		}
		else
		{
			buttonCount = 0;
		}
	}

	public void OnPressed()
	{
		SFXScript.SFXController.OnItemTapped ();
		// A tap at 0 s is single: the window is 0.5 s and the count is 1. A tap at 0.3 s finds 0.2
		// s left and a count of 1, so it is a double. A tap at 0.7 s finds the count reset, so it
		// is single again. The double branch resets neither value, so a third tap inside the
		// window is also a double.
		if (buttonCooler > 0 && buttonCount == 1)
		{
			OnDoublePress();
		}
		else
		{
			OnSinglePress();
			buttonCooler = 0.5f;
			buttonCount++;

		}
	}

	private void OnDoublePress()
	{      
		EnterPlacingMode();
	}

	private void OnSinglePress()
	{
		UpdateDescription();
	}

	public string ItemId 
	{
		get {return itemId; }
		set {itemId = value; }
	}

	private void EnterPlacingMode()
	{
		placingMode.EnterPlacingModeForItem(itemId);
	}

	private void UpdateDescription()
	{
		ClearDescriptionArea();
		GameObject descriptionBox = SpawnDescriptionObject();
		AttachNewDescription(descriptionBox);		
	}

	private void ClearDescriptionArea()
	{
        foreach (Transform child in inventoryDescriptionArea.transform)
        {
            Destroy(child.gameObject);
        }
	}

	private void AttachNewDescription(GameObject itemDescription)
	{
        itemDescription.transform.SetParent(inventoryDescriptionArea.transform, false);
	}

	private GameObject SpawnDescriptionObject()
	{
		InventoryItem currentItem = DataController.Controller.GetInventoryItemWithId(itemId);

		// Built unparented, then attached with worldPositionStays false so the prefab's local
		// layout is kept.
		GameObject descriptionBox = Instantiate(inventoryItemDescriptionPrefab);
		Transform description =  descriptionBox.transform.Find("ItemDescriptionBox");
		description.GetComponent<UnityEngine.UI.Text>().text = DataController.Controller.GetDescriptionForItem(itemId);

		Transform itemName = descriptionBox.transform.Find("ItemNameLabel");
		itemName.GetComponent<UnityEngine.UI.Text>().text = currentItem.Name;

		// health bar
		Transform healthBar = descriptionBox.transform.Find("HealthBar");
		healthBar.GetComponent<HealthBarScript>().UpdateHealthBarFor(itemId);

		Transform catLovers = descriptionBox.transform.Find("CatLoversPanel");
		catLovers.GetComponent<CatLoversPanelScript>().SpawnCatLoversPanelFor(itemId);

		return descriptionBox;
	}
}
