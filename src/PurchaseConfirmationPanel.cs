/*
 * Popup that asks the player to confirm a shop purchase. UpdateViewFor fills in the item's image,
 * currency icon, name and price, enables Yes only when DataController says the item is affordable,
 * and shows the panel. Yes and No then act on the stored item id: each plays a sound and puts a
 * message in the ShopBottomPanel on itemDescription. The popup closes on a successful purchase or
 * on cancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseConfirmationPanel : MonoBehaviour {

	public GameObject itemDescription;
	/// <summary>
	/// Set by UpdateViewFor and read by OnPressedYes, so the popup must be filled before Yes is
	/// pressed.
	/// </summary>
	private string itemId;

	private void Start()
	{
		Close();
	}

	public void UpdateViewFor(string itemId)
	{
		this.itemId = itemId;

		ShopItem item = DataController.Controller.GetShopItemWithId(itemId);

		//GET ITEM IMAGE
		string itemSpritePath = "Images/objects/" + itemId;
		Sprite itemSprite = Resources.Load(itemSpritePath, typeof(Sprite)) as Sprite;
		GameObject itemObj = transform.Find("Item").gameObject;
		// overrideSprite is shown in place of the Image's own sprite; if the load finds nothing,
		// it is null and the Image falls back to its sprite.
		itemObj.GetComponent<Image>().overrideSprite = itemSprite;

		//GET PRICE CURRENCY IMAGE
		string currencyPath = "Images/Icons/" + (DataController.Controller.GetPriceCurrencyFor(item.Id) == GlobalVariables.Currency.COIN ? "coin_icon" : "diamond_icon");
		Sprite currencySprite = Resources.Load(currencyPath, typeof(Sprite)) as Sprite;
		GameObject pricecurrencyObj = transform.Find("Currency").gameObject;
		pricecurrencyObj.GetComponent<Image>().sprite = currencySprite;

		//GET ITEM NAME
		GameObject itemNameObj = transform.Find("Name").gameObject;
		itemNameObj.GetComponent<Text>().text = item.Name;

		//GET ITEM PRICE
		GameObject itemPriceObj = transform.Find("PriceDescription").gameObject;
		itemPriceObj.GetComponent<Text>().text  = DataController.Controller.GetPriceFor(item.Id).ToString();

		//DISABLE YES BUTTON IF CANT AFFORD
		GameObject yesButton = transform.Find("YesButton").gameObject;
		Button yesButtonButton = yesButton.GetComponent<Button>();
		yesButtonButton.interactable = DataController.Controller.CanAfford(itemId);

		Open ();
	}

	public void OnPressedYes()
	{
		bool done = DataController.Controller.Purchase(itemId);

		// Purchase's own result decides the outcome, even though Yes was disabled when the item
		// was unaffordable; on failure the popup stays open and the no-money message is shown.
		if (done)
		{
			SFXScript.SFXController.OnItemPurchased();
            itemDescription.GetComponent<ShopBottomPanel>().UpdateDescriptionWithThankYou();
			Close();
		}
		else
		{
			SFXScript.SFXController.OnFailedToConfirmPurchase();
            itemDescription.GetComponent<ShopBottomPanel>().UpdateDescriptionWithNoMoneyMessage();
		}
	}

	public void OnPressedNo()
	{
		SFXScript.SFXController.OnConfirmationPopUpClosed();
		itemDescription.GetComponent<ShopBottomPanel>().ClearDescriptionBox();
		Close();
	}

	//HELPER METHODS
	private void Open()
	{
		gameObject.SetActive(true);
	}

	private void Close()
	{
		gameObject.SetActive(false);
	}
}
