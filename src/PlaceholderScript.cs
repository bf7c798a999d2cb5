/*
 * Drives one slot in the room. On start it looks up its Placeholder by the GameObject's name, then
 * finds its Item, Cat and Options children. Each frame it shows the placed item, whole or broken,
 * and the cat playing with it, and records whether the slot is on screen, so that photos carry the
 * ids of the cats in them. A press while an item is being placed puts that item in the slot if the
 * slot is empty and of the right type. Out of placing mode, a press on a slot holding an item and
 * no cat opens its options, where the item can be repaired or placed back in the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaceholderScript : MonoBehaviour {

	Placeholder placeholder;
	PlacingModeScript placingMode;
	RectTransform rectTransform;
	Image itemImage;
	GameObject cat;
	Animator catAnimator;
	GameObject options;
	Image currencyImage;
	Text price;
	/// <summary>
	/// Resources path of the sprite the Item child shows, or empty while it shows none. The sprite
	/// and scale are loaded again only when this path changes.
	/// </summary>
	string shownItemPath;
	/// <summary>
	/// The "cat~item" pair whose animation the Cat child plays, or empty while no cat is shown.
	/// </summary>
	string shownCatPair;

	// Use this for initialization
	void Start () {
		// The placeholder id is the GameObject's name, so the slot objects must be named A to D,
		// like the placeholders DataController creates.
		placeholder = DataController.Controller.GetPlaceholderWithId (gameObject.name);
		placingMode = GameObject.Find ("Background").GetComponent<PlacingModeScript> ();
		rectTransform = GetComponent<RectTransform> ();
		// Transform.Find also finds inactive children, so Cat and Options can start hidden.
		itemImage = this.transform.Find ("Item").GetComponent<Image> ();
		cat = this.transform.Find ("Cat").gameObject;
		catAnimator = cat.GetComponent<Animator> ();
		options = this.transform.Find ("Options").gameObject;
		price = options.transform.Find ("Price").GetComponent<Text> ();
		currencyImage = options.transform.Find ("Currency").GetComponent<Image> ();
		shownItemPath = string.Empty;
		shownCatPair = string.Empty;
	}

	void Update () {
		UpdateItem ();
		UpdateCat ();
		// Three of the five points, the four corners and the centre, must be on screen for the
		// slot to count as visible.
		placeholder.IsVisible = Util.CountVisibleCornersAndCentre (rectTransform) >= 3;
	}

	void UpdateItem () {
		InventoryItem item = null;
		if (!string.IsNullOrEmpty (placeholder.PlacedItemId)) {
			item = DataController.Controller.GetInventoryItemWithId (placeholder.PlacedItemId);
		}

		if (item == null) {
			itemImage.enabled = false;
			itemImage.sprite = null;
			shownItemPath = string.Empty;
			return;
		}

		// Health 0 selects the broken sprite, as in the inventory: item A shows
		// Images/objects/broken/A_broken instead of Images/objects/A.
		string itemPath = item.Health == 0 ? "Images/objects/broken/" + item.Id + "_broken" : "Images/objects/" + item.Id;
		if (itemPath != shownItemPath) {
			itemImage.sprite = Resources.Load (itemPath, typeof(Sprite)) as Sprite;
			// Items missing from the table, such as phone, keep scale 1.
			float scale;
			if (!DataController.Controller.StationaryItemScales.TryGetValue (item.Id, out scale)) {
				scale = 1f;
			}
			itemImage.transform.localScale = new Vector3 (scale, scale, 1f);
			shownItemPath = itemPath;
		}
		itemImage.enabled = true;
	}

	void UpdateCat () {
		if (string.IsNullOrEmpty (placeholder.CurrentCatId)) {
			if (cat.activeSelf) {
				cat.SetActive (false);
			}
			shownCatPair = string.Empty;
			return;
		}

		if (!cat.activeSelf) {
			cat.SetActive (true);
		}

		// The animator controllers are named after the same "cat~item" pair that keys
		// AnimationScales, for example Animation/cats/animationObjects/beast~ball.
		string catPair = placeholder.CurrentCatId + "~" + placeholder.PlacedItemId;
		if (catPair != shownCatPair) {
			string animationPath = "Animation/cats/animationObjects/" + catPair;
			catAnimator.runtimeAnimatorController = Resources.Load (animationPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
			float scale;
			if (!DataController.Controller.AnimationScales.TryGetValue (catPair, out scale)) {
				scale = 1f;
			}
			cat.transform.localScale = new Vector3 (scale, scale, 1f);
			shownCatPair = catPair;
		}
	}

	public void OnPressed () {
		string itemBeingPlaced = placingMode.ItemBeingPlaced;
		if (!string.IsNullOrEmpty (itemBeingPlaced)) {
			TryToPlace (itemBeingPlaced);
		} else if (placeholder.State == GlobalVariables.SlotState.HAS_ITEM) {
			SFXScript.SFXController.OnPlacedItemPressed ();
			OpenOptions ();
		}
	}

	public void OnRepairPressed () {
		string itemId = placeholder.PlacedItemId;
		if (DataController.Controller.CanAffordRepair (itemId)) {
			DataController.Controller.RepairItem (itemId);
			SFXScript.SFXController.OnItemFixed ();
		} else {
			SFXScript.SFXController.OnFailedToFix ();
		}
		CloseOptions ();
	}

	public void OnPlaceBackPressed () {
		// PlaceItemBack only finds a slot holding the item and no cat, so if a cat has arrived
		// since the options were opened, they just close.
		if (placeholder.State == GlobalVariables.SlotState.HAS_ITEM) {
			DataController.Controller.PlaceItemBack (placeholder.PlacedItemId);
			SFXScript.SFXController.OnItemPlacedBack ();
		}
		CloseOptions ();
	}

	void TryToPlace (string itemId) {
		if (placeholder.State == GlobalVariables.SlotState.EMPTY && FitsItem (itemId)) {
			DataController.Controller.PlaceItem (placeholder.Id, itemId);
			SFXScript.SFXController.OnItemPlaced ();
			placingMode.ExitPlacingMode ();
		} else {
			// Placing mode stays on, so the player can try another slot or leave it with the
			// close button.
			SFXScript.SFXController.OnItemFailedToPlace ();
		}
	}

	/// <summary>
	/// Food goes only on a FOOD slot and every other item only on a SINGLE slot, so no item fits a
	/// MULTIPLE slot.
	/// </summary>
	bool FitsItem (string itemId) {
		bool isFood = DataController.Controller.GetItemTypeFor (itemId) == GlobalVariables.ItemType.FOOD;
		GlobalVariables.Slot slotNeeded = isFood ? GlobalVariables.Slot.FOOD : GlobalVariables.Slot.SINGLE;
		return placeholder.Type == slotNeeded;
	}

	void OpenOptions () {
		string itemId = placeholder.PlacedItemId;
		price.text = DataController.Controller.GetRepairPriceForItem (itemId).ToString ();
		GlobalVariables.Currency currency = DataController.Controller.GetRepairCurrencyForItem (itemId);
		// Any currency other than coins gets the diamond icon.
		string iconName = currency == GlobalVariables.Currency.COIN ? "coin_icon" : "diamond_icon";
		string iconLocation = "Images/icons/" + iconName;
		currencyImage.sprite = Resources.Load (iconLocation, typeof(Sprite)) as Sprite;
		options.SetActive (true);
	}

	void CloseOptions () {
		options.SetActive (false);
	}

}
