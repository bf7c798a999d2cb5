/*
 * A full-screen viewer for one gallery tile: EnterFullScreenFor shows the tile's sprite and
 * remembers its GalleryImageScript. The share, save and delete buttons all forward to that script.
 * Delete goes through the confirmation pop-up, and once confirmed, it removes the tile through the
 * gallery and closes the view. Start finds children by name, binds the buttons and then hides the
 * view.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreenView : MonoBehaviour {

	private GalleryImageScript galleryTileScript;
	private Image fullScreenImage;

	private Button fbButton;
	private Button twButton;
	private Button deleteButton;
	private Button downloadButton;
	private Button closeButton;

	private DeleteImageConfirmationPanelScript deleteConfirmationPanel;

	// Use this for initialization
	void Start () {
		GameObject imageObj = this.transform.Find ("Image").gameObject;
		fullScreenImage = imageObj.GetComponent<Image> ();

		GameObject deletePopUpObj = this.transform.Find("DeleteConfirmationPopUp").gameObject;
		deleteConfirmationPanel = deletePopUpObj.GetComponent<DeleteImageConfirmationPanelScript> ();

		Transform buttonPanel = this.transform.Find ("ButtonPanel");
		GameObject closeButtonObj = this.transform.Find ("CloseButton").gameObject;
		GameObject fbButtonObj = buttonPanel.Find ("ShareFB").gameObject;
		GameObject twButtonObj = buttonPanel.Find ("ShareTW").gameObject;
		GameObject deleteButtonObj = buttonPanel.Find ("DeleteButton").gameObject;
		GameObject downloadButtonObj = buttonPanel.Find ("DownloadButton").gameObject;

		closeButton = closeButtonObj.GetComponent<Button> ();
		fbButton = fbButtonObj.GetComponent<Button> ();
		twButton = twButtonObj.GetComponent<Button> ();
		deleteButton = deleteButtonObj.GetComponent<Button> ();
		downloadButton = downloadButtonObj.GetComponent<Button> ();

		// Any listeners already on these buttons are removed, so each button runs only the handler
		// added below.
		closeButton.onClick.RemoveAllListeners ();
		fbButton.onClick.RemoveAllListeners ();
		twButton.onClick.RemoveAllListeners ();
		deleteButton.onClick.RemoveAllListeners ();
		downloadButton.onClick.RemoveAllListeners ();

		closeButton.onClick.AddListener (delegate {
			ExitFullScreen();
		});

		fbButton.onClick.AddListener (delegate {
			ShareOnFB();
		});

		twButton.onClick.AddListener (delegate {
			ShareOnTW();
		});

		deleteButton.onClick.AddListener (delegate {
			DeleteImage();
		});

		downloadButton.onClick.AddListener (delegate {
			DownloadImage();
		});

		// The view then stays inactive until EnterFullScreenFor activates it.
		ExitFullScreen ();
	}

	/// <summary>
	/// The share, delete and save handlers use galleryTileScript, which only EnterFullScreenFor
	/// sets, so they expect a tile to have been opened first.
	/// </summary>
	public void ShareOnFB() {
		SFXScript.SFXController.OnGalleryButtonPressed ();
		galleryTileScript.ShareImageOnFB ();
	}

	public void ShareOnTW() {
		SFXScript.SFXController.OnGalleryButtonPressed ();
		galleryTileScript.ShareImageOnTW ();
	}

	public void DeleteImage() {
		SFXScript.SFXController.OnGalleryButtonPressed ();
		// This runs only when "yes" is pressed; DestroyItself asks the GalleryController to delete
		// the file and the tile, then the view closes.
		deleteConfirmationPanel.Open (() => {
			galleryTileScript.DestroyItself ();
			ExitFullScreen ();
		});
	}

	public void DownloadImage() {
		SFXScript.SFXController.OnGalleryButtonPressed ();
		galleryTileScript.SaveImageToGallery ();
	}

	public void EnterFullScreenFor(GameObject galleryTile) {
		galleryTileScript = galleryTile.GetComponent<GalleryImageScript> ();
		Image galleryTileImage = galleryTile.transform.Find("Image").GetComponent<Image> ();

		// The tile's existing sprite is reused, so nothing is read from disk again.
		Sprite tileSprite = galleryTileImage.sprite;
		fullScreenImage.sprite = tileSprite;
		OpenFullScreen ();
	}

	private void OpenFullScreen() {
		this.gameObject.SetActive (true);
	}

	private void ExitFullScreen() {
		this.gameObject.SetActive (false);
	}
}
