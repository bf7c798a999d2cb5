/*
 * Runs the first-play walkthrough as one chain of coroutines. Start caches the cat, text box and
 * dark mask, then StartTutorial runs each stage whose saved state matches. Every stage writes the
 * next state before it returns, so the following check picks it up in the same run, and on
 * relaunch stages already saved are skipped. Stages alternate between showMessage, which waits for
 * a tap, and WaitUntilEvent, which cuts a hole in the mask over one object and polls a condition
 * each frame. Steps are awaited one after another with yield return, so the shared mask, cat and
 * text box have only one user at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialScript : MonoBehaviour
{
    /// <summary>
    /// showMessage joins this prefix with a sprite name, for example "Images/tutorial/" +
    /// "cat_coins", and loads the result from Resources.
    /// </summary>
    public static String PATH_TO_CAT_IMAGES = "Images/tutorial/";
    public static String CAT_REGULAR = "cat_regular";
    public static String CAT_FOOD = "cat_food";
    public static String CAT_COINS = "cat_coins";
    public static String CAT_HELLO = "cat_hello";
    public static String CAT_SWAG = "cat_swag";
    

    /// <summary>
    /// Set by OnApplicationPause and cleared just before the final message of UnlockInventory,
    /// whose last wait ends only once this turns true.
    /// </summary>
    private Boolean appWasMinimized = false;

    private Text text; // reference to the text field, which displays what the cat says
    private GameObject cat; // cat panel
    private Image catImage; // reference to the image field, where we choose an appropriate image of the cat
    private GameObject actionBox; // text box with a text from the cat
    private GameObject mask; // mask that darkens the screen and leaves a hole over the highlighted object
    private GameObject blackBackground; // dark background

    private GameObject inventory;

    /// <summary>
    /// Children are looked up by hierarchy name, so renaming TutorialPanel, BlackBackground, Mask,
    /// ActionDescriptionBox, DescriptionText or TutorialCat breaks the lookups here.
    /// </summary>
    void Start()
    {
        // Initialize the variables
        Transform tutorialPanel = transform.Find("TutorialPanel");
        blackBackground = transform.Find("BlackBackground").gameObject;
        mask = blackBackground.transform.Find("Mask").gameObject;
        // The mask starts fully zoomed out so the screen is dark until the first highlight opens a
        // hole.
        mask.GetComponent<AnimationsScript>().ZoomOut(0.6f); // make the mask completely black

        actionBox = tutorialPanel.Find("ActionDescriptionBox").gameObject;
        text = actionBox.transform.Find("DescriptionText").GetComponent<Text>();
        cat = tutorialPanel.Find("TutorialCat").gameObject;
        catImage = cat.GetComponent<Image>();

        StartCoroutine("StartTutorial"); // this is where the tutorial step logic is
    }

    /// <summary>
    /// Unity calls this with pause true when the app goes to the background; the flag is only ever
    /// set here, never cleared.
    /// </summary>
    public void OnApplicationPause(Boolean pause) 
    {
        if (pause) 
        {
            appWasMinimized = true;
        }
    }

    // this is where the tutorial step logic is
    IEnumerator StartTutorial()
    {        
        // go to shop
        if (DataController.Controller.TutState == GlobalVariables.TutorialState.START)
        {
            // Each stage sets TutState before finishing, so after UnlockShop returns the next
            // check sees SHOP_UNLOCKED and goes straight on to UnlockInventory.
            yield return StartCoroutine(UnlockShop());
        }

        if (DataController.Controller.TutState == GlobalVariables.TutorialState.SHOP_UNLOCKED)
        {
            yield return StartCoroutine(UnlockInventory());
        }

        if (DataController.Controller.TutState == GlobalVariables.TutorialState.INVENTORY_UNLOCKED)
        {
            yield return StartCoroutine(EndTutorial());
        }

        if (DataController.Controller.TutState == GlobalVariables.TutorialState.DONE)
        {
            // Also reached right at startup when DONE was already saved, so a finished tutorial
            // removes its object immediately.
            Destroy(gameObject); // destroy this object since it's no longer tutorial, but idling
        }
    }

    IEnumerator EndTutorial()
    {
        // Called before the messages, which speak of a cat having come to visit.
        DataController.Controller.ScheduleFirstCat();

        yield return StartCoroutine(showMessage("Hey, looks like someone came to visit you! That's just one of the countless cats that you'll get to meet.", true, CAT_REGULAR));
        yield return StartCoroutine(showMessage("Congratulations, you're now ready! Enjoy your new home!", true, CAT_REGULAR));

        // DONE is saved only after both messages are tapped through; quitting earlier leaves
        // INVENTORY_UNLOCKED, so this stage runs again on the next start.
        DataController.Controller.TutState = GlobalVariables.TutorialState.DONE;
        DataController.Controller.SaveTutorialPoint();
    }

    IEnumerator UnlockShop()
    {
        // Looked up while the home scene is still active, before the player moves to the shop.
        GameObject buttonsPanel = GameObject.Find("ButtonsPanel");

        yield return StartCoroutine(showMessage("Hey, you must be the tenant! Welcome to your new room!", false, CAT_HELLO));
        yield return StartCoroutine(showMessage("This house attracts all sorts of cats in the area.", false, CAT_REGULAR));
        yield return StartCoroutine(showMessage("All you have to do is make sure the food bowl is filled and there are toys in the room.", false, CAT_REGULAR));
        yield return StartCoroutine(showMessage("Here's 50 coins to get you started!", false, CAT_COINS));

        // The state stays START until both purchases are done, so a restart before then
        // replays this stage from its first message, including this call.
        DataController.Controller.IncreaseBalance(50);

        // closeOnPressed is true here so the cat box and dark background close before the
        // highlight wait takes over the screen.
        yield return StartCoroutine(showMessage("Let's go to the Shop together to get some food and toys.", true, CAT_REGULAR));

        GameObject menuButton = buttonsPanel.transform.Find("MenuButton").gameObject;
        GameObject shopButton = buttonsPanel.transform.Find("ShopButton").gameObject;
        
        // The menu button is spotlighted, and the wait ends when the shop button reports OPEN,
        // that is once the menu has revealed it.
        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            return shopButton.GetComponent<ScreenButton>().State == ScreenButton.ButtonState.OPEN;
        }, menuButton)); // first, open the menu to highlight the shop button

        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            // The wait ends only when the scene named "Test" becomes active.
            return SceneManager.GetActiveScene().name == "Test";
        }, shopButton)); // when the menu is opened, highlight the shop and wait until the player goes there

        yield return new WaitForSeconds(0.6f); // wait

        yield return StartCoroutine(showMessage("This tiny shop is run by these two brothers, Salt and Pepper.", false, CAT_REGULAR));
        yield return StartCoroutine(showMessage("Hey, here's an item we can buy. This happens to be my favourite toy.", false, CAT_REGULAR));
        yield return StartCoroutine(showMessage("Double tap the ball to buy it.", true, CAT_REGULAR));

        // GameObject.Find returns only active objects, so the ball must already be showing in the
        // shop when this runs.
        GameObject ball = GameObject.Find("ball");

        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            // The GameObject converts to a bool, so the wait ends as soon as an active object
            // named ConfirmationPopup exists.
            return GameObject.Find("ConfirmationPopup");
        }, ball)); // highlight the ball and wait until the popup with confirmation of buying pops up

        // The popup is looked up once, and its Yes button is spotlighted again for the food
        // purchase further down.
        GameObject confPopup = GameObject.Find("ConfirmationPopup");
        GameObject yesButton = confPopup.transform.Find("YesButton").gameObject;

        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            // The wait ends on the stored IsBought flag rather than on the tap itself.
            return DataController.Controller.GetShopItemWithId("ball").IsBought;
        }, yesButton)); // highlight the Yes button and wait until the ball is bought

        yield return new WaitForSeconds(0.6f); // wait
        yield return StartCoroutine(showMessage("Can’t forget to get some food...", false, CAT_REGULAR));
        yield return StartCoroutine(showMessage("Let's buy the cheapest one.", true, CAT_REGULAR));

        GameObject shopTab = GameObject.Find("Food");

        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            // Done once the Food toggle is switched on.
            return shopTab.GetComponent<Toggle>().isOn == true;
        }, shopTab)); // highlight the Food tab at the top of the shop menu and wait until the player goes there

        yield return new WaitForSeconds(0.6f); // wait

        GameObject catchews = GameObject.Find("catchews_regular");

        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            return GameObject.Find("ConfirmationPopup");
        }, catchews)); // same as with the toy: highlight the food and wait for popup with confirmation of buying

        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            return DataController.Controller.GetShopItemWithId("catchews_regular").IsBought;
        }, yesButton)); // highlight the yes button and wait until the food is bought

        yield return new WaitForSeconds(0.6f); // wait

        // First save point, after both purchases and before going home; a restart from here skips
        // the shop and begins with UnlockInventory.
        DataController.Controller.TutState = GlobalVariables.TutorialState.SHOP_UNLOCKED;
        DataController.Controller.SaveTutorialPoint();

        yield return StartCoroutine(showMessage("Great, let's go home now.", true, CAT_FOOD)); // go home step

        GameObject homeButton = GameObject.Find("HomeButton");
        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            // The shop stage ends when the scene named "Bedroom" is active.
            return SceneManager.GetActiveScene().name == "Bedroom";
        }, homeButton)); // highlight the home button and wait until the player goes home
    }

    IEnumerator UnlockInventory()
    {
        yield return new WaitForSeconds(0.5f); // To make sure scene has already loaded

        // Background carries both the PlacingModeScript polled below and the ScrollerScript used
        // for the food step.
        GameObject background = GameObject.Find("Background");
        PlacingModeScript placingScript = background.GetComponent<PlacingModeScript>();
        GameObject inventoryButton = GameObject.Find("ItemsButton");

        yield return StartCoroutine(showMessage("Time to place the fresh swag we just got! Open the Items tab.", true, CAT_SWAG));

        // repeat until the ball is placed in the room
        while (!DataController.Controller.GetInventoryItemWithId("ball").IsPlaced)
        {
            // Each pass starts again from the Items button, and the loop ends only when the ball
            // is stored as placed, so a placement that does not count repeats the prompts.
            yield return StartCoroutine(WaitUntilEvent(() =>
            {
                return GameObject.Find("Inventory");
            }, inventoryButton)); // highlight the items button and wait until inventory menu is opened

            yield return new WaitForSeconds(0.6f); // wait

            yield return StartCoroutine(showMessage("All you gotta do is double tap the item to select it for placing", true, CAT_REGULAR));
            yield return StartCoroutine(showMessage("Go ahead and place the ball in the room.", true, CAT_REGULAR));

            // highlight available ball, wait until it's selected
            GameObject ball = GameObject.Find("ball");
            // ItemBeingPlaced holds the empty string while idle and becomes non-empty once an item
            // has been selected for placing.
            yield return StartCoroutine(WaitUntilEvent(() =>
            {
                return placingScript.ItemBeingPlaced != String.Empty;
            }, ball));

            // The dark background is hidden while dragging, so the whole room can be used.
            blackBackground.SetActive(false); // let the player place the item freely

            yield return StartCoroutine(WaitUntilEvent(() =>
            {
                // This ends when placing finishes either way, and the loop condition then decides
                // whether to go round again.
                return placingScript.ItemBeingPlaced == String.Empty;
            }));

            blackBackground.SetActive(true);
            // A quick 0.1-second zoom-out restores the full dark mask before the next pass or
            // step.
            unhighlightObject(0.1f);
        }

        // Saved while the state is still SHOP_UNLOCKED.
        DataController.Controller.SaveTutorialPoint();

        // repeat until the food is placed on the table
        while (!DataController.Controller.GetInventoryItemWithId("catchews_regular").IsPlaced)
        {
            // The room view is moved by ScrollerScript.moveLeft before the message about the
            // table.
            yield return StartCoroutine(background.GetComponent<ScrollerScript>().moveLeft(0.01f));
            yield return StartCoroutine(showMessage("The table is exclusively for placing food. Place the Catchews there.", true, CAT_REGULAR));

            yield return StartCoroutine(WaitUntilEvent(() =>
            {
                return GameObject.Find("Inventory");
            }, inventoryButton)); // highlight the items button and wait until inventory menu is opened

            yield return new WaitForSeconds(0.6f); // wait

            // highlight available food, wait until it's selected
            GameObject catchews = GameObject.Find("catchews_regular");
            // Same selection check as for the ball: a non-empty ItemBeingPlaced means the food was
            // picked.
            yield return StartCoroutine(WaitUntilEvent(() =>
            {
                return placingScript.ItemBeingPlaced != String.Empty;
            }, catchews));

            blackBackground.SetActive(false); // let the player place the item freely

            yield return StartCoroutine(WaitUntilEvent(() =>
            {
                return placingScript.ItemBeingPlaced == String.Empty;
            }));

            blackBackground.SetActive(true);
            unhighlightObject(0.1f);
        }

        // Saved only after both items are placed, so a restart before this point runs the whole
        // placing stage again.
        DataController.Controller.TutState = GlobalVariables.TutorialState.INVENTORY_UNLOCKED;
        DataController.Controller.SaveTutorialPoint();

        // Cleared here so that only a pause from now on, including one while this message is
        // showing, ends the final wait.
        appWasMinimized = false;
        yield return StartCoroutine(showMessage("Awesome! Now close the app and come back. You'll see cats playing with it.", false, CAT_REGULAR));
        
        // Waits without a highlight. Once the app is paused and resumed, control returns to
        // StartTutorial, which then runs EndTutorial.
        yield return StartCoroutine(WaitUntilEvent(() =>
        {
            return appWasMinimized;
        }));
    }

    /*****************************
    *
    *   Helpers
    *
    *****************************/

    private void highlightObject(GameObject obj, float duration = 0.6f)
    {
        blackBackground.SetActive(true);
        RectTransform rectTransform = obj.GetComponent<RectTransform>();
        // The hole is sized from the larger side plus 5, so a 120 by 80 button gives a zoom scale
        // of 125.
        float zoomScale = Mathf.Max(rectTransform.sizeDelta.x, rectTransform.sizeDelta.y) + 5; // make the hole from mask as big as possible

        StartCoroutine(mask.GetComponent<AnimationsScript>().ZoomInCor(zoomScale, duration)); // make the highlighting animation
        float pos_x = rectTransform.position.x;
        float pos_y = rectTransform.position.y;
        // The hole is moved to the object's world position so it sits over the spotlighted
        // control.
        mask.GetComponent<AnimationsScript>().MoveTo(pos_x, pos_y, null, duration: 0.6f); // move it to the position of the selected object
    }
    
    private void unhighlightObject(float duration = 0.6f)
    {
        // This only zooms the mask back to full dark; blackBackground stays active.
        StartCoroutine(mask.GetComponent<AnimationsScript>().ZoomOutCor(duration));
    }

    /// <summary>
    /// WaitUntil checks the predicate once per frame. With no object given, the mask is left
    /// untouched and only the condition is awaited.
    /// </summary>
    IEnumerator WaitUntilEvent(Func<Boolean> predicate, GameObject objToHigh = null) {
        /*
         * Wait until "predicate" returns true
        */

        Boolean shouldHighlight = objToHigh != null;

        // highlight object
        if (shouldHighlight)
        {
            highlightObject(objToHigh);
        }

        // this is the part that stops the execution until predicate is true
        yield return new WaitUntil(predicate); // stop here until something happens

        // restore mask
        if (shouldHighlight)
        {
            // The hole is closed only after the condition is met, so the object stays spotlighted
            // for the whole wait.
            unhighlightObject();
        }
    }

    /// <summary>
    /// shows text message from the cat at the bottom
    /// </summary>
    /// <param name="message">text that cat says</param>
    /// <param name="closeOnPressed">should the box get closed, when pressed?</param>
    /// <param name="catImageFileName">image of the cat that says it. You also need to know emotion of the cat, like "cat_food"</param>
    IEnumerator showMessage(String message, Boolean closeOnPressed = false, String catImageFileName = "cat_regular")
    {
        // set image:
        catImage.sprite = Resources.Load(PATH_TO_CAT_IMAGES + catImageFileName, typeof(Sprite)) as Sprite;

        // set text:
        text.text = message;

        // This also turns on the dark background, so the rest of the screen is dimmed while the
        // cat speaks.
        showMessageBox(); // show

        yield return new WaitForSeconds(0.3f); // wait a little bit to not make the click on "Next" register

        // wait for click and play the sound
        yield return StartCoroutine(WaitUntilEvent(() => {
            // GetMouseButtonUp is true only in the frame the button is released, and a release
            // anywhere on the screen counts as the tap.
            return Input.GetMouseButtonUp(0);
        }));
        SFXScript.SFXController.OnTutorialMessagePressed();

        // When false, the box stays up and the next showMessage just swaps in new text and a new
        // sprite.
        if (closeOnPressed)
            hideMessageBox();
    }

    /// <summary>
    /// The three objects are always switched together so the dim layer and the cat box appear and
    /// disappear as one.
    /// </summary>
    private void hideMessageBox()
    {
        blackBackground.SetActive(false);
        cat.SetActive(false);
        actionBox.SetActive(false);
    }

    private void showMessageBox()
    {
        blackBackground.SetActive(true);
        cat.SetActive(true);
        actionBox.SetActive(true);   
    }
}
