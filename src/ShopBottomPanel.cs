/*
 * Runs the shop's bottom panel. It loads the cashier cat's animation for the current cashier and
 * greets the player with a random line. After that, every 30 seconds it replaces the text with a
 * random saying from DataController. Its public methods let other shop scripts switch the
 * description box to an item description, a thank-you, a not-enough-money notice or the empty
 * message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class ShopBottomPanel : MonoBehaviour {

    private Animator cashierCatAnim;
	private Text itemDescriptionBox;

	void Awake()
    {
        // The description box is looked up under the GreyPanel child; the cashier cat is looked up
        // under the object itself.
        Transform greyPanel = transform.Find("GreyPanel");

        GameObject itemDescriptionBoxObj = greyPanel.Find("DescriptionBox").gameObject;
		itemDescriptionBox = itemDescriptionBoxObj.GetComponent<Text>();

        GameObject cashierCatObj = transform.Find("CashierCat").gameObject;
        cashierCatAnim = cashierCatObj.GetComponent<Animator>();
    }
    
	void Start()
    {
        // Any cashier other than PEPPER gets the Salt animator controller.
        string catName = DataController.Controller.Cashier == GlobalVariables.CashierCat.PEPPER ? "Pepper" : "Salt";
        string catPath = "Animation/cats/animationObjects/" + catName;
        RuntimeAnimatorController cashierAnim = Resources.Load(catPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        cashierCatAnim.runtimeAnimatorController = cashierAnim;

        UpdateDescriptionWithGreeting ();
        // Started by name, so StopCoroutine with the same name can end it. Unity also stops it
        // when the object is deactivated, and Start does not run again to restart it.
        StartCoroutine("UpdateDescriptionWithRandomSayings");
    }

    IEnumerator UpdateDescriptionWithRandomSayings()
    {
        while(true){
            // The first saying appears 30 seconds after the greeting, so the greeting stays up
            // that long unless another method replaces the text first.
            yield return new WaitForSeconds(30);

            string randomMessage = DataController.Controller.GetRandomSayingFromCat();
            UpdateDescription(randomMessage);
        }
    }

	public void ClearDescriptionBox()
	{
		UpdateDescription(GlobalVariables.EMPTY_MESSAGE);
	}

	public void UpdateDescriptionWithGreeting()
	{
		UpdateDescription(getShopGreeting());
	}

	public void UpdateDescriptionForItem(string itemId)
	{
		string description = DataController.Controller.ItemDescriptionByCashier(itemId);
		UpdateDescription(description);
	}

	public void UpdateDescriptionWithNoMoneyMessage()
	{
		UpdateDescription(GlobalVariables.NOT_ENOUGH_MONEY_MESSAGE);
	}

	public void UpdateDescriptionWithThankYou()
	{
		UpdateDescription(GlobalVariables.THANK_YOU_FOR_PURCHASE);
	}

	private void UpdateDescription(string text)
	{
		itemDescriptionBox.text = text;
	}

	private string getShopGreeting()
	{
		List<string> shopGreetings = new List<string>{
            "Welcome to Convinicats, where you can buy fun items for your cats!",
            "Good to see you, come on in.",
            "Hey, it's you! How are you?",
            "Hi, welcome.",
            "How is it going?",
            "Come in, take your time looking around.",
            "Welcome to Convinicats.",
            "Thanks for shopping with us at Convinicats.",
            "Hi, how's it going?",
            "You're back! Welcome!",
            "Well hello, nice to see you again.",
            "Hi, how can I help you?",
            "Hello my friend, how can we help you today?"
        };


		// The index comes from Next(Count), so a line added to the list becomes eligible with no
		// other change.
		return shopGreetings[Util.rand.Next(shopGreetings.Count)];

	}
}
