/*
 * Handles one gallery tile: Init stores the file name, path, owning controller and full-screen
 * view, then a coroutine reads the file, decodes it and sets the sprite across several frames.
 * Tapping the tile opens the shared FullScreenView, which calls back here to share, save to the
 * device gallery or delete through the GalleryController. Sharing and saving use the Native
 * Plugins sharing and media library APIs. On Android, a missing share service or the save result
 * is reported with a toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
using Firebase.Analytics;

public class GalleryImageScript : MonoBehaviour {

	public static string UNABLE_TO_SAVE_TO_GALLERY_MESSAGE 	= "Unable to save the image to gallery";
	public static string SAVED_TO_GALLERY_MESSAGE 			= "Successfully saved the image to gallery";
	public static string DOWNLOAD_TWITTER_MESSAGE 			= "Download Twitter app to share the image";
	public static string DOWNLOAD_FACEBOOK_MESSAGE			= "Download Facebook app to share the image";
	public static string SHARED_IMAGE_MESSAGE 				= "Succesfully shared the image";

	private FullScreenView fullScreen;
	private GalleryController galleryController;

	private Image imageComp;
	private string fileName;
	private string pathToImage;
	private Texture2D texture;
	private Sprite sprite;

	// Use this for initialization
	void Start () {
		// The coroutine reaches the sprite assignment only after three yields, by which time this
		// Start has run.
		imageComp = this.transform.Find ("Image").GetComponent<Image>();
	}

	public void Init(string name, string path, GalleryController gc, FullScreenView fsv) {
		fileName = name;
		pathToImage = path;

		fullScreen = fsv;
		galleryController = gc;

		StartCoroutine (RenderViewAsync());
	}

	IEnumerator RenderViewAsync() {
		byte[] bytes = File.ReadAllBytes (pathToImage);
		yield return null;

		// The 2×2 size is only a starting point, because LoadImage resizes the texture to the
		// decoded image.
		texture = new Texture2D (2, 2);
		texture.LoadImage (bytes);
		yield return null;

		// The sprite covers the whole texture, with its pivot at the bottom-left and 1 pixel per
		// unit.
		sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0, 0), 1f);
		yield return null;

		imageComp.sprite = sprite;
	}

	void OnDestroy() {
		// The texture and sprite made at runtime are not freed with the tile, so they go with it.
		Destroy (sprite);
		Destroy (texture);
	}

	/// <summary>
	/// The controller finds this tile's entry by FileName, deletes the file and destroys this
	/// object.
	/// </summary>
	public void DestroyItself() {
		galleryController.DeleteImage (this.gameObject);
	}

	public void OpenFullScreen() {
		SFXScript.SFXController.OnGalleryItemPressed ();
		fullScreen.EnterFullScreenFor (this.gameObject);
	}
		
	public void ShareImageOnTW() {
		// If the service is missing the method returns, showing a toast on Android and nothing on
		// other platforms.
		if (!NPBinding.Sharing.IsTwitterShareServiceAvailable ()) {
			if (Application.platform == RuntimePlatform.Android) {
				DeadMosquito.AndroidGoodies.AndroidGoodiesMisc.ShowToast(DOWNLOAD_TWITTER_MESSAGE, DeadMosquito.AndroidGoodies.AndroidGoodiesMisc.ToastLength.Long);
			}
			return;
		}

		// Only names that pass Util.IsScreenshot are shared, and the path is rebuilt from fileName
		// rather than taken from pathToImage.
		if (Util.IsScreenshot(fileName)) {
			TwitterShareComposer _shareSheet = new TwitterShareComposer();
			_shareSheet.Text = GlobalVariables.SHARE_MESSAGE;
			_shareSheet.AttachImageAtPath(Util.PathToScreenshotFile(fileName));

			// The analytics event is logged for whatever result the share view reports.
			NPBinding.Sharing.ShowView( _shareSheet, (eShareResult _result) => {
				FirebaseAnalytics.LogEvent("image_shared_tw");
				Debug.Log ("Finished sharing. Share Result = " + _result);
			});
		}
	}

	public void ShareImageOnFB() {
		if (!NPBinding.Sharing.IsFBShareServiceAvailable ()) {
			if (Application.platform == RuntimePlatform.Android) {
				DeadMosquito.AndroidGoodies.AndroidGoodiesMisc.ShowToast(DOWNLOAD_FACEBOOK_MESSAGE, DeadMosquito.AndroidGoodies.AndroidGoodiesMisc.ToastLength.Long);
			}
			return;
		}

		if (Util.IsScreenshot(fileName)) {
			FBShareComposer _shareSheet = new FBShareComposer();
			_shareSheet.Text = GlobalVariables.SHARE_MESSAGE;
			_shareSheet.AttachImageAtPath(Util.PathToScreenshotFile(fileName));
		
			NPBinding.Sharing.ShowView( _shareSheet, (eShareResult _result) => {
				FirebaseAnalytics.LogEvent("image_shared_fb");
				Debug.Log ("Finished sharing. Share Result = " + _result);
			});
		}
	}

	public void SaveImageToGallery() {
		// The toast appears only on Android, and the analytics event is logged at once, before the
		// save result is known.
		NPBinding.MediaLibrary.SaveImageToGallery (URL.FileURLWithPath(Util.PathToScreenshotFile(fileName)), (_saved) => 
		{
			if (Application.platform == RuntimePlatform.Android) {
				string message = _saved ? SAVED_TO_GALLERY_MESSAGE : UNABLE_TO_SAVE_TO_GALLERY_MESSAGE;
				DeadMosquito.AndroidGoodies.AndroidGoodiesMisc.ShowToast(message, DeadMosquito.AndroidGoodies.AndroidGoodiesMisc.ToastLength.Long);
			}
		});
		FirebaseAnalytics.LogEvent ("image_downloaded");
	}

	public string FileName {
		get { return fileName; }
		set { fileName = value; }
	}
}
