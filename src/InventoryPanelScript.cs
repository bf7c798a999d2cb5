/*
 * Drives the slide-up inventory panel. Awake caches child objects and the panel's size, then hides
 * the panel. OpenInventory reactivates it, rebuilds the tiles for unplaced items and slides it in
 * while the screen buttons close. Close slides it out, can bring the screen buttons back, and
 * deactivates the panel when the move ends.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AnimationsScript))]
public class InventoryPanelScript : MonoBehaviour 
{
	public enum InventoryState
	{
		OPEN, MOVING, CLOSED
	}

	public bool shouldHideOnOut = true;

	public GameObject invItemPrefab;
	public GameObject buttonsPanel;
	GameObject cat;
	// empty message
	GameObject emptyInventoryMessage;
	GameObject itemsPanel;

	// container for the items in inventory.
	GameObject items;

	// description box
	GameObject descriptionBox;
	
	/// <summary>
	/// OPEN and CLOSED are set only by the move callbacks. While the state is MOVING, Open and
	/// Close do nothing, so taps during a slide cannot start a second move.
	/// </summary>
	InventoryState state;

	AnimationsScript anim;

	float inventoryHeight;
	float inventoryWidth;

	private void Awake()
	{
		itemsPanel = transform.Find("ItemsPanel").gameObject;
		cat = itemsPanel.transform.Find("cat").gameObject;

		items = itemsPanel.transform.Find("items").gameObject;
		descriptionBox = transform.Find("DescriptionBox").gameObject;
		emptyInventoryMessage = transform.Find("EmptyInventoryMessage").gameObject;
		state = InventoryState.CLOSED;

		anim = GetComponent<AnimationsScript>();
		RectTransform rect = GetComponent<RectTransform> ();
		inventoryWidth = rect.rect.width;
		inventoryHeight = rect.rect.height;

		// The panel starts inactive after this, so the cached references exist only because Awake
		// has already run once while the panel was active.
		gameObject.SetActive(false);
	}

	private void Update()
	{
		// A tap outside closes the panel only when it is fully open and the tutorial is done.
		if (shouldHideOnOut && state == InventoryState.OPEN && DataController.Controller.TutState == GlobalVariables.TutorialState.DONE) {
			Util.HideIfClickedOutside (gameObject, () => {
				Close ();
			}, false);
		}
	}

	public void OpenInventory()
	{
		// play sfx
		SFXScript.SFXController.OnBottomButtonsPressed ();

		// Open Inventory and update items inside
		gameObject.SetActive(true);
		UpdateView();
		Open ();
	}

	public void Open()
	{
		if (state == InventoryState.CLOSED) {
			state = InventoryState.MOVING;
			buttonsPanel.GetComponent<ButtonsPanel>().CloseAll();
			anim.Move(0f, inventoryHeight, () => {state = InventoryState.OPEN;}, 0.6f);
		}
	}

	public void Close(bool shouldBringOtherButtonsBack = true)
	{
		if (state == InventoryState.OPEN) {
			state = InventoryState.MOVING;
			// bringing back screen buttons
			if (shouldBringOtherButtonsBack) {
				buttonsPanel.GetComponent<ButtonsPanel> ().BringAllBack ();
			}
			// Moves by the negative of the opening distance, so the two slides mirror each other.
			anim.Move (0f, -1 * inventoryHeight, () => {
				state = InventoryState.CLOSED;
				gameObject.SetActive (false);
			}, 0.6f);
		}
	}

	private void UpdateView()
	{
		UpdateEmtpyInventoryMessage();
		UpdateListOfItems();
		ClearDescriptionBox();
	}

	private void UpdateEmtpyInventoryMessage()
	{
		if (DataController.Controller.IsInventoryEmpty) {
			cat.SetActive(true);
			emptyInventoryMessage.SetActive(true);
		}
		else {
			cat.SetActive(false);
			emptyInventoryMessage.SetActive(false);
		}
	}

	private void UpdateListOfItems()
	{
		ClearItems();

		foreach(InventoryItem item in DataController.Controller.InventoryItems)
		{
			// Only the unplaced Items are shown here
			if (item.IsPlaced) {
				continue;
			}

			GameObject itemObject = Instantiate(invItemPrefab);
			itemObject.GetComponent<InventoryItemScript>().ItemId = item.Id;
			// Health 0 selects the broken sprite: an item with id A loads
			// Images/objects/broken/A_broken instead of Images/objects/A.
			bool isItemBroken = item.Health == 0;

			// setting initial image here 
			string imgPath = isItemBroken == true ? "Images/objects/broken/" : "Images/objects/";
			string imgNameId = isItemBroken == true ? item.Id + "_broken" : item.Id;
			Sprite image = (Resources.Load(imgPath + imgNameId, typeof(Sprite)) as Sprite);
			itemObject.GetComponent<UnityEngine.UI.Image>().sprite = image;
			itemObject.name = item.Id;
			itemObject.transform.SetParent(items.transform, false);
		}

		var posX = items.GetComponent<RectTransform>().anchoredPosition.x;
		var posY = items.GetComponent<RectTransform>().anchoredPosition.y;
		// Resets the list's horizontal offset to 0 and keeps y.
		if (posX != 0)
			items.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, posY);
	}

	private void ClearItems()
	{
		// remove all the items
		foreach(Transform c in items.transform)
		{
			Destroy(c.gameObject);
		}
	}

	private void ClearDescriptionBox()
	{
		foreach(Transform child in descriptionBox.transform)
		{
			Destroy(child.gameObject);
		}
	}
}
