/*
 * Tracks which inventory item is being placed; an empty id means no placement is active.
 */
using UnityEngine;

public class PlacingModeScript : MonoBehaviour 
{
	string itemBeingPlaced; 
	ButtonsPanel buttonsPanel;

	void Start()
	{
		itemBeingPlaced = string.Empty;
		buttonsPanel = GameObject.Find("ButtonsPanel").GetComponent<ButtonsPanel>();
	}

	public string ItemBeingPlaced { get { return itemBeingPlaced; } }

	public void EnterPlacingModeForItem(string itemId)
	{
		SFXScript.SFXController.OnItemStartedToDrag();
		itemBeingPlaced = itemId;
		var inven = GameObject.Find("Inventory");
		if (inven != null) {
			// Closes the inventory without restoring the screen buttons, because placing mode then
			// shows only its own close button.
			inven.GetComponent<InventoryPanelScript>().Close(false);
		}

		//start placing mode - change the buttons to checkmark and x mark
		buttonsPanel.OpenPlacingMode();
	}

	public void ExitPlacingMode()
	{
		// clear this object if you are in placing mode
		itemBeingPlaced = string.Empty;
		buttonsPanel.ClosePlacingMode();
	}
}
