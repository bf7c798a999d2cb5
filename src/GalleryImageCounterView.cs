/*
 * A label showing the gallery's total image count as "N pics", for example "12 pics", updated only
 * when the total or the rendered tile count changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GalleryImageCounterView : MonoBehaviour {

	private int totalImagesCount;
	private int imagesLoaded;

	public GameObject galleryPanel;
	private GalleryController panelView;
	private Text counter;

	// Use this for initialization
	void Start () {
		panelView = galleryPanel.GetComponent<GalleryController> ();
		counter = this.GetComponent<Text> ();
		UpdateUI ();
	}
	
	// Update is called once per frame
	void Update () {
		// The label is rewritten only on a change, not every frame.
		if (totalImagesCount != panelView.TotalImageCount || imagesLoaded != panelView.ImagesRendered) {
			totalImagesCount = panelView.TotalImageCount;
			imagesLoaded = panelView.ImagesRendered;
			UpdateUI ();
		}	
	}

	void UpdateUI() {
		counter.text = totalImagesCount + " pics";
	}
}
