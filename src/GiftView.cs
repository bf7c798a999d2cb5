/*
 * Runs the mailbox screen: it rebuilds one row per stored gift, switches between the list and an
 * empty message, and handles Accept All. Accept All totals every gift by currency, clears them
 * all, refreshes the screen, then throws one icon per unit from above the Accept All button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiftView : MonoBehaviour {

	public GameObject fallingIconPrefab;
	public GameObject BottomPanel;
	public GameObject ListOfGifts;
	public GameObject EmptyPanel;
	public GameObject GiftPrefab;

	// Use this for initialization
	void Start () 
	{
		UpdateView();
	}
	
	private void UpdateView()
	{
		UpdateViewPanel();
		UpdateLetters();
	}

	public void UpdateViewPanel()
	{
		// Each gift row also calls this after its fade, so the empty panel appears when the last
		// gift is taken.
		if (DataController.Controller.Gifts.Count == 0) {
			EmptyPanel.SetActive(true);
			ListOfGifts.SetActive(false);
			BottomPanel.SetActive(false);
		}
		else {
			EmptyPanel.SetActive(false);
			ListOfGifts.SetActive(true);
			BottomPanel.SetActive(true);
		}
	}

	public void OnAcceptAllPressed()
	{
		StartCoroutine(HandleAcceptAllClick());
	}

	private IEnumerator HandleAcceptAllClick()
	{
		// play sfx
		SFXScript.SFXController.OnAcceptAllPressed ();

        int diamonds = 0;
        int coins = 0;
		// The totals must be taken before ClearGifts empties the list.
		foreach(Gift gift in DataController.Controller.Gifts)
		{
    		if (gift.Currency == GlobalVariables.Currency.COIN) {
    			coins += gift.Amount;
    		} else if (gift.Currency == GlobalVariables.Currency.DIAMOND) {
    			diamonds += gift.Amount;
    		}
		}
		DataController.Controller.ClearGifts();
		UpdateView();

 
		// SHOW ANIM OF OBJECT COMING IN THIS DIRECTION
		for (int count = 0; count < coins; count++) {
			createIcon(GlobalVariables.Currency.COIN);
			// Yielding spawns one icon per frame, so 30 coins and 5 diamonds take 35 frames.
			yield return null;
		}
		for (int count = 0; count < diamonds; count++) {
			createIcon(GlobalVariables.Currency.DIAMOND);
			yield return null;
		}
	}

	private void createIcon(GlobalVariables.Currency currency)
	{
		Vector3[] worldCorners = new Vector3[4];
		GameObject acceptAllButtonObj = BottomPanel.transform.Find("AcceptAllButton").gameObject;
		acceptAllButtonObj.GetComponent<RectTransform>().GetWorldCorners(worldCorners);
		int pos1 = Util.rand.Next((int)worldCorners[0].x, (int)worldCorners[2].x);
		// Icons spawn 100 units above a random point in the button's world rect.
		int pos2 = Util.rand.Next((int)worldCorners[0].y, (int)worldCorners[2].y) + 100;
		GameObject fallingCoinGo = Instantiate(fallingIconPrefab);
		FallingCoinScript script = fallingCoinGo.GetComponent<FallingCoinScript>();
		GameObject parent = GameObject.Find ("GiftCanvas");

		fallingCoinGo.transform.SetParent(parent.transform, false);
		fallingCoinGo.transform.position = new Vector2(pos1, pos2);
		script.InitializeForAcceptAll(currency);
		if (DataController.Controller.IsSoundOn) {
			fallingCoinGo.GetComponent<AudioSource> ().Play ();
		}
	}

	public void UpdateLetters()
	{
		// remove all the letters
		foreach(Transform c in ListOfGifts.transform)
		{
			Destroy(c.gameObject);
		}

		foreach(Gift gift in DataController.Controller.Gifts)
		{
			var giftGo = Instantiate(GiftPrefab);
			giftGo.GetComponent<GiftItemScript>().Initialize(gift);
			giftGo.transform.SetParent(ListOfGifts.transform, false);
		}
	}
}
