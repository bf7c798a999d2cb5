/*
 * One gift row in the mailbox list. Initialize fills its labels and icons from a Gift; a tap plays
 * a sound, fades the row out and throws one falling icon per unit of the amount from random points
 * inside the row. When the fade ends, the gift is cleared from saved data, the gift panel rechecks
 * its empty state, and the row destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class GiftItemScript : MonoBehaviour 
{
	public GameObject fallingIconPrefab;

	private int amount;
	private string giftId;
	private GlobalVariables.Currency giftType;

	public void Initialize(Gift gift)
	{
		amount = gift.Amount;
		giftType = gift.Currency;
		giftId = gift.Id;
		string imgPath = string.Empty;

		GameObject typeIcon = transform.Find("TypeIcon").gameObject;
		imgPath = "Images/mailbox/" + (gift.Currency == GlobalVariables.Currency.COIN ? "mailbox_coins" : "mailbox_diamonds");
		Sprite typeIconSprite = (Resources.Load(imgPath, typeof(Sprite)) as Sprite);
		typeIcon.GetComponent<UnityEngine.UI.Image>().sprite = typeIconSprite;

		GameObject fromCatNameText = transform.Find("From").gameObject;
		fromCatNameText.GetComponent<UnityEngine.UI.Text>().text = "From: " + DataController.Controller.GetCatNameForId(gift.From);

		imgPath = "Images/catFaces/catface_";
		// The sending cat's face is shown only once that cat has been seen; otherwise the unknown
		// face is used.
		imgPath += DataController.Controller.GetCatWithId(gift.From).Seen ? gift.From : "unknown";
		GameObject fromCatFaceImage = transform.Find("FromFace").gameObject;
		Sprite catFaceSprite = (Resources.Load(imgPath, typeof(Sprite)) as Sprite);
		fromCatFaceImage.GetComponent<UnityEngine.UI.Image>().sprite = catFaceSprite;

		GameObject amountText = transform.Find("Amount").gameObject;
		amountText.GetComponent<UnityEngine.UI.Text>().text = amount.ToString();

		GameObject currencyType = transform.Find("Currency").gameObject;
		imgPath = "Images/Icons/" + (gift.Currency == GlobalVariables.Currency.COIN ? "coin_icon" : "diamond_icon");
		Sprite icon = (Resources.Load(imgPath, typeof(Sprite)) as Sprite);
		currencyType.GetComponent<UnityEngine.UI.Image>().sprite = icon;

		GetComponent<Button>().onClick.AddListener(() => { HandleClick(); });
	}

	private void HandleClick()
	{
		// play sfx
		if (giftType == GlobalVariables.Currency.COIN) {
			SFXScript.SFXController.OnCoinGiftPressed ();
		} else {
			SFXScript.SFXController.OnDiamondGiftPressed ();
		}


		// Destroy it with anim
		RemoveGiftObjectWithAnimationAsync();

		// SHOW ANIM OF OBJECT COMING IN THIS DIRECTION
		for (int count = 0; count < amount; count++) {
			createIcon();
		}
	}

	public void RemoveGiftObjectWithAnimationAsync(float duration = 0.3f)
	{
		StartCoroutine(fadeOutAndDisappear(duration));
	}

	private void createIcon()
	{
		// Corners 0 and 2 are bottom-left and top-right, so the spawn point is a random whole-unit
		// point within the row's world rect.
		Vector3[] worldCorners = new Vector3[4];
		GetComponent<RectTransform>().GetWorldCorners(worldCorners);
		int pos1 = Util.rand.Next((int)worldCorners[0].x, (int)worldCorners[2].x);
		int pos2 = Util.rand.Next((int)worldCorners[0].y, (int)worldCorners[2].y);
		GameObject fallingCoinGo = Instantiate(fallingIconPrefab);
		FallingCoinScript script = fallingCoinGo.GetComponent<FallingCoinScript>();
		GameObject parent = GameObject.Find ("GiftCanvas");

		// Parenting with worldPositionStays false keeps the prefab's local layout; the world
		// position set next then places the icon.
		fallingCoinGo.transform.SetParent(parent.transform, false);
		fallingCoinGo.transform.position = new Vector2(pos1, pos2);
		script.Initialize(giftType);
	}

	private IEnumerator fadeOutAndDisappear(float duration = 0.5f)
	{
		CanvasGroup canvasGroup = this.gameObject.GetComponent<CanvasGroup>();
		float totalTime = 0;
		while (totalTime < 1f)
		{
			// totalTime is normalized progress: with the 0.3 s passed in, each 60 fps frame adds
			// about 0.056, so the fade ends after roughly 18 frames.
			totalTime += Time.deltaTime/duration;
			// Lerping from the current alpha each frame compounds with the smoothed factor, so the
			// fade eases out and reaches 0 when progress hits 1.
			canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, 0f, Mathf.SmoothStep(0f, 1f, totalTime));
			yield return null;
		}
		DataController.Controller.ClearGift(giftId);
		// re-render the gift screen
		GameObject giftPanel = GameObject.Find("GiftPanel");
		giftPanel.GetComponent<GiftView>().UpdateViewPanel();
		Destroy(this.gameObject);
	}
}
