/*
 * Drives one shop item button. On start it looks up the item by the GameObject's name, then fills
 * in the price text and currency icon. Each frame it counts down a press window and greys the
 * button out once the item is bought. Every press goes through OnPressed, which tells a first tap
 * from a second tap within half a second. A first tap shows the description in the bottom panel
 * and logs a simulated wear run; a second tap opens the purchase prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShopItemScript : MonoBehaviour {

	/// <summary>
	/// Taps counted in the current window; only the value 1 turns the next tap into a double press.
	/// </summary>
	int buttonCount;
	/// <summary>
	/// Seconds left in the double-tap window, lowered by frame time in DetectPressCount.
	/// </summary>
	float buttonCooler;
	ShopItem item;
	public GameObject confirmationPopup;
	PurchaseConfirmationPanel confirmationPopupScript;
	GameObject descriptionBox;
	ShopBottomPanel bottomPanel;
	public GameObject soldSign;
	Button thisButton;
	Image thisImage;
	Image currencyImage;
	Text price;

	// Use this for initialization
	void Start () {
		buttonCount = 0;
		buttonCooler = 0.5f;
		// The item id is the GameObject's name, so the scene object must be named exactly after a
		// shop item id.
		item = DataController.Controller.GetShopItemWithId (gameObject.name);
		confirmationPopupScript = confirmationPopup.GetComponent<PurchaseConfirmationPanel> ();
		// Found by name, so the scene needs an object called BottomPanel that carries a
		// ShopBottomPanel.
		descriptionBox = GameObject.Find ("BottomPanel");
		bottomPanel = descriptionBox.GetComponent<ShopBottomPanel> ();
		thisButton = gameObject.GetComponent<Button> ();
		thisImage = gameObject.GetComponent<Image> ();
		price = this.transform.Find ("Price").GetComponent<Text> ();
		currencyImage = this.transform.Find ("Currency").GetComponent<Image> ();
		UpdatePrice ();
	}

	void Update () {
		DetectPressCount ();
		UpdateView ();
	}

	public void UpdateView() {
		if (item.IsBought) {
			// This guard makes the sold styling run only once: after the first pass the sign is
			// shown and the button is disabled, so later frames skip it. An alpha of 100 out of
			// 255 fades the image.
			if (!soldSign.activeSelf || thisButton.enabled) {
				thisButton.enabled = false;
				thisImage.color = new Color32 (255, 255, 255, 100);
				soldSign.SetActive (true);
			}
		}
	}

	void UpdatePrice() {
		price.text = DataController.Controller.GetPriceFor (item.Id).ToString ();
		GlobalVariables.Currency currency = DataController.Controller.GetPriceCurrencyFor (item.Id);
		// Any currency other than coins gets the diamond icon.
		string iconName = currency == GlobalVariables.Currency.COIN ? "coin_icon" : "diamond_icon";
		string iconLocation = "Images/icons/" + iconName;
		currencyImage.sprite = Resources.Load(iconLocation, typeof(Sprite)) as Sprite;
	}

	public void DetectPressCount() {
		// Once the window has run out, the count is reset every frame, so a later tap starts over
		// as a single press.
		if (buttonCooler > 0) {
			buttonCooler -= 1f * Time.deltaTime;
		} else {
			buttonCount = 0;
		}
	}

	public void OnDoublePress(){
		confirmationPopupScript.UpdateViewFor (item.Id);
	}

	public void OnSinglePress() {
		bottomPanel.UpdateDescriptionForItem (item.Id);
		LogItemStatsOnPress ();
	}

	public void OnPressed() {
		SFXScript.SFXController.OnShopItemPressed ();
		// Trace: the first tap finds count 0, so it is a single press that resets the window to
		// 0.5 s and sets count to 1. A second tap 0.3 s later finds 0.2 s left and count 1, so it
		// opens the prompt. The double branch leaves count and window alone, so further taps
		// within that same window also open the prompt.
		if (buttonCooler > 0 && buttonCount == 1) {
			OnDoublePress();
		} else {
			OnSinglePress();
			buttonCooler = 0.5f;
			buttonCount += 1;
		}
	}

	private void LogItemStatsOnPress() {
		int runs = 0;
		int hpSum = 0;
		int maxHealth = DataController.Controller.GetMaxHealthForItem (item.Id);
		int repairPrice = DataController.Controller.GetMaxRepairPrice (item.Id);
		List<Gift> gifts = new List<Gift>();
		List<int> damages = new List<int>();
		List<string> attractableCats = DataController.Controller.GetAttractableCatsFor (item.Id);
		// Simulates visits by random attractable cats until their summed damage reaches max
		// health, recording each damage and gift. For example, max health 10 with damages 4, 3 and
		// 5 stops after 3 runs with hpSum 12.
		while (hpSum < maxHealth) {
			string chosenCat = attractableCats [Util.rand.Next (0, attractableCats.Count)];
			int chosenCatGenerousity = DataController.Controller.GetGenerousityFor (chosenCat);
			int itemWorth = DataController.Controller.GetWorthFor (item.Id);
			int damage = Util.PickDamageValue (item.Id, chosenCat);
			damages.Add (damage);
			hpSum += damage;
			GlobalVariables.Currency currency = Util.PickGiftCurrency (chosenCatGenerousity, itemWorth);
			int giftAmount = Util.PickGiftAmount (chosenCatGenerousity, itemWorth, currency);
			gifts.Add (new Gift (chosenCat, giftAmount, currency));
			runs += 1;
		}
		string finalString = item.Id + ". max hp: [" + maxHealth.ToString() + "]. ";
		int coinSum = 0;
		int diamondSum = 0;
		int coinCount = 0;
		int diamondCount = 0;
		float coinAverage = 0f;
		float diamondAverage = 0f;
		finalString += "[ ";
		foreach (Gift g in gifts) {
			if (g.Currency == GlobalVariables.Currency.COIN) {
				coinSum += g.Amount;
				coinCount += 1;
				finalString += " " + g.Amount.ToString () + "c";
			} else {
				diamondSum += g.Amount;
				diamondCount += 1;
				finalString += " " + g.Amount.ToString () + "d";
			}
		}
		finalString += " ]";
		// Each average is that currency's total over its own gift count, using float division.
		coinAverage = (float)coinSum / coinCount;
		diamondAverage = (float)diamondSum / diamondCount;
		finalString += " c_sum: " + coinSum.ToString () + " d_sum: " + diamondSum.ToString () + " c_av: " + coinAverage.ToString() + " d_av " + diamondAverage.ToString();
		finalString += " Runs: " + runs.ToString () + ". Repair cost: " + repairPrice.ToString ();
		Debug.Log (finalString);

	}

}
