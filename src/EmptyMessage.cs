/*
 * After each frame's Update, shows the empty-gallery message when the gallery lists no images and
 * hides it otherwise, changing it only when the state differs.
 */
using UnityEngine;

public class EmptyMessage : MonoBehaviour {

	public GameObject emptyMessage;
	public GameObject galleryPanel;

	private GalleryController panelView;

	// Use this for initialization
	void Start () {
		panelView = galleryPanel.GetComponent<GalleryController> ();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (panelView.TotalImageCount == 0 && !emptyMessage.activeSelf) {
			emptyMessage.SetActive (true);
		}

		if (panelView.TotalImageCount != 0 && emptyMessage.activeSelf) {
			emptyMessage.SetActive (false);
		}
	}
}
