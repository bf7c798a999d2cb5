/*
 * Shows one face for each cat an inventory item can attract. A cat that the item has already drawn
 * shows its own face; the others show the unknown face, so the player can tell how many cats are
 * left to meet with it. Each call replaces the faces of the one before.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatLoversPanelScript : MonoBehaviour {

	/// <summary>
	/// An object with an Image; one copy is made for every attractable cat.
	/// </summary>
	public GameObject catFacePrefab;

	public void SpawnCatLoversPanelFor(string itemId) {
		// Destroy takes effect at the end of the frame, but the faces are gone before anything is
		// drawn, so only the new ones are shown.
		foreach (Transform child in transform) {
			Destroy (child.gameObject);
		}

		InventoryItem item = DataController.Controller.GetInventoryItemWithId (itemId);
		foreach (string catId in DataController.Controller.GetAttractableCatsFor (itemId)) {
			string faceName = item.CatsAttracted.Contains (catId) ? catId : "unknown";
			Sprite faceSprite = Resources.Load ("Images/catFaces/catface_" + faceName, typeof(Sprite)) as Sprite;

			GameObject catFace = Instantiate (catFacePrefab);
			catFace.GetComponent<Image> ().sprite = faceSprite;
			catFace.name = catId;
			// Passing false keeps the prefab's local layout values.
			catFace.transform.SetParent (transform, false);
		}
	}
}
