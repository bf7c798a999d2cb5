/*
 * When the shop scene opens, turns off vertical scrolling of the items and food panels until the
 * tutorial state is DONE, then plays the shop-entered sound.
 * The home button plays the home sound and loads the Bedroom scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopSceneView : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// vertical scrolling needs to be disable for tutorial where players have to find item to continue
		if (DataController.Controller.TutState != GlobalVariables.TutorialState.DONE) {
			DisableVerticalScrolling ();
		}
		SFXScript.SFXController.OnShopEntered ();
	}

	public void OnHomeButtonPressed() {
		SFXScript.SFXController.OnHomeButtonPressed ();
		SceneManager.LoadScene ("Bedroom");
	}

	private void DisableVerticalScrolling() {
		// Both panels are found by name and must carry ScrollRect components.
		ScrollRect itemScrollRect = GameObject.Find ("ItemsPanel").GetComponent<ScrollRect> ();
		ScrollRect foodScrollRect = GameObject.Find ("FoodPanel").GetComponent<ScrollRect> ();

		itemScrollRect.vertical = false;
		foodScrollRect.vertical = false;
	}

}
