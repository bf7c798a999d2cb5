/*
 * Rebuilds the album grid from DataController's cat list. It creates one catPrefab tile for each
 * cat whose TimesVisited is not zero and wires each tile to the profile panel.
 */
using UnityEngine;

public class AlbumView : MonoBehaviour {
	public GameObject catGrid;
	public GameObject catPrefab;
	public GameObject profilePagePanel;

	private CatProfilePanelScript catProfileScript;

	// Use this for initialization
	void Start () {
		catProfileScript = profilePagePanel.GetComponent<CatProfilePanelScript> ();
		UpdateView ();
	}
		
	public void UpdateView() {
		// Old tiles are removed first, so calling UpdateView again replaces the grid rather than
		// adding to it.
		foreach (Transform child in catGrid.transform) {
			GameObject.Destroy (child.gameObject);
		}

        foreach (Cat cat in DataController.Controller.Cats) {
            if (cat.TimesVisited != 0)
            {
                GameObject catRow = Instantiate<GameObject>(catPrefab);
                AlbumEntryScript catInfoForm = catRow.GetComponent<AlbumEntryScript>();
                catInfoForm.InitializeForCat(cat.Id, catProfileScript);

                catRow.name = cat.Id;
                // Passing false keeps the prefab's local layout values instead of its world
                // position.
                catRow.transform.SetParent(catGrid.transform, false);
            }
        }
	}
}
