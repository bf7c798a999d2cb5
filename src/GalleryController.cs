/*
 * Lists screenshot files from the persistent screenshot directory and creates a gallery tile for
 * each, optionally in batches. FetchAllCatImages clears old tiles and rebuilds catImages, which
 * can be filtered by cat id. LoadImages then runs a coroutine that creates tiles for entries not
 * yet rendered, at most batchSize per call when loadInBatches is set. coroutineIsExecuting stops
 * loads from overlapping and drives the "Load more" button, which Update refreshes. The count of
 * rendered images is the number of children under listOfImages.
 */
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GalleryController : MonoBehaviour {

	public GameObject loadMore;
	public GameObject listOfImages;
	public GameObject galleryImagePrefab;
	public GameObject fullScreenObj;

	public bool loadOnStart;
	public bool loadInBatches;

	private FullScreenView fullScreenView;
	List<CatImage> catImages;

	private bool coroutineIsExecuting;
	private int batchSize = 10;
	private Text loadMoreText;
	private Button loadMoreButton;

	private string pathToImages;
	
	void Awake () {
		pathToImages = Application.persistentDataPath + "/" + GlobalVariables.SCREENSHOTS_DIRECTORY;

		fullScreenView = fullScreenObj.GetComponent<FullScreenView> ();
		catImages = new List<CatImage> ();
		coroutineIsExecuting = false;

		if (loadInBatches) {
			loadMoreText = loadMore.GetComponentInChildren<Text> ();
			loadMoreButton = loadMore.GetComponent<Button> ();

			loadMoreButton.onClick.AddListener (() => {	LoadImages (); });
		}
	}

	void Start() {
		if (loadOnStart) {
			FetchAllCatImages(null);
			LoadImages ();
		} 
	}

	void Update() {
		if (loadInBatches) {
			UpdateLoadMoreButtonState ();
		}
	}

	public void FetchAllCatImages(string catId) {
		RemoveAllImages ();
		Util.CreateDirectory ();

		string[] allFilesInDirectory = Directory.GetFiles (pathToImages);
		System.Array.Sort (allFilesInDirectory);
		// The files are sorted by name, which begins with the time taken, and walked backwards,
		// so catImages holds them newest first.
		for (int i = allFilesInDirectory.Length - 1; i >= 0; i--) {
			string file = allFilesInDirectory [i];
			if (!IsValidImage (file)) continue;
			// This is a substring test on the full path; for example, catId "ab" keeps any path
			// containing "ab".
			if (catId != null && !file.Contains(catId)) continue;
			
			catImages.Add(new CatImage(file));
		}
	}

	public void LoadImages() {
		if (!coroutineIsExecuting) {
			StartCoroutine (LoadImagesAsync ());
		}
	}

	IEnumerator LoadImagesAsync() {
		coroutineIsExecuting = true;

		// For example, 25 listed and 10 tiles give 15 to load, which is capped to 10 in batch
		// mode.
		int imagesToLoad = TotalImageCount - ImagesRendered;
		if (loadInBatches) {
			imagesToLoad = Mathf.Min (imagesToLoad, batchSize);
		}

		for (int i = 0; i < imagesToLoad; i++) {
			yield return StartCoroutine (LoadNextImage ());
		}
		coroutineIsExecuting = false;
	}

	IEnumerator LoadNextImage() {
		CatImage catImage = null;

		// Takes the first entry without a tile, so tiles follow list order; if every entry has
		// one, nothing is created.
		for (int i = 0; i < catImages.Count; i++) {
			if (!catImages [i].IsRendered) {
				catImage = catImages [i];
				break;
			}
		}

		if (catImage == null) yield break;

		GameObject imageObj = Instantiate (galleryImagePrefab);
		string name = ShortFileName (catImage.PathToImage);
		imageObj.GetComponent<GalleryImageScript>().Init(name, catImage.PathToImage, this, fullScreenView);
		// Passing false keeps the prefab's local layout values instead of its world position.
		imageObj.transform.SetParent(listOfImages.transform, false);

		catImage.IsRendered = true;
	}

	public void DeleteImage(GameObject imageView) {
		foreach (CatImage catImage in catImages) {
			// A tile is matched to its entry by short file name, not by full path.
			if (imageView.GetComponent<GalleryImageScript> ().FileName == ShortFileName (catImage.PathToImage)) {
				DeleteImage (catImage);
				break;
			}
		}
	}

	private void DeleteImage(CatImage catImage) {
		// The file is deleted on a separate thread only if its name passes Util.IsScreenshot,
		// while the tile and the list entry are removed at once.
		if (IsValidImage (catImage.PathToImage)) {
			new Thread(() => {
				File.Delete(catImage.PathToImage);
			}).Start();
		}

		RemoveImage(catImage);
	}

	private void RemoveImage(CatImage catImage) {
		// Destroy takes effect at the end of the frame, so ImagesRendered still counts the tile
		// until then.
		foreach (Transform viewTransform in listOfImages.transform) {
			GalleryImageScript view = viewTransform.GetComponent<GalleryImageScript> ();

			if (view.FileName == ShortFileName (catImage.PathToImage)) {
				Destroy (viewTransform.gameObject);
			}
		}

		catImages.Remove (catImage);
	}

	public void RemoveAllImages() {
		catImages.Clear ();

		foreach (Transform viewTransform in listOfImages.transform) {
			Destroy (viewTransform.gameObject);
		}
		// Destroy waits for the end of the frame, so the tiles are detached at once to keep them
		// out of ImagesRendered when LoadImages follows in the same frame.
		listOfImages.transform.DetachChildren ();
	}

	private void UpdateLoadMoreButtonState(){
		if (TotalImageCount == 0) {
			if (loadMore.activeSelf) {
				loadMore.SetActive (false);
			}
		} else {
			// The text is updated only while the button is hidden, just before it is shown again.
			// For example, 23 remaining gives "Load 10 more", 4 gives "Load 4 more", and 0 gives
			// "All loaded!" with the button disabled.
			if (coroutineIsExecuting && loadMore.activeSelf) {
				loadMore.SetActive (false);
			}

			if (!coroutineIsExecuting && !loadMore.activeSelf) {
				int remainingImageCount = TotalImageCount - ImagesRendered;
				if (remainingImageCount > 0) {
					loadMoreText.text = "Load " + Mathf.Min(batchSize, remainingImageCount) + " more";
					loadMoreButton.enabled = true;
				} else {
					loadMoreButton.enabled = false;
					loadMoreText.text = "All loaded!";
				}
				loadMore.SetActive (true);
			}
		}
	}

	private string ShortFileName(string file) {
		// Returns the text after the last '/'; for example, ".../shots/a.jpg" gives "a.jpg", and a
		// string without '/' is returned whole.
		return file.Substring (file.LastIndexOf ("/") + 1, file.Length - file.LastIndexOf("/") - 1);
	}

	private bool IsValidImage(string file) {
		return Util.IsScreenshot (ShortFileName (file));
	}

	public int TotalImageCount {
		get { return catImages.Count; }
	}

	/// <summary>
	/// Counts child objects of listOfImages, not CatImage flags.
	/// </summary>
	public int ImagesRendered {
		get { return listOfImages.transform.childCount; }
	}

	public bool CoroutineIsExecuting {
		get { return coroutineIsExecuting; }
	}

	//Inner class

	private class CatImage {
		/// <summary>
		/// One listed file: its path, and whether a tile has been created for it.
		/// </summary>
		string pathToImage;
		bool isRendered;

		public CatImage(string pathToImage) {
			this.pathToImage = pathToImage;
			isRendered = false;
		}

		public string PathToImage {
			get { return pathToImage; }
		}

		public bool ContainsCat(string catId) {
			return pathToImage.Contains (catId);
		}

		public bool IsRendered {
			get { return isRendered; }
			set { isRendered = value; }
		}
	}
}
