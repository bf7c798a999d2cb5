/*
 * Fills a cat profile panel from DataController data and a profile sprite from Resources, then
 * opens the panel and loads that cat's photos into its gallery. Child components are looked up by
 * name in Start, so OpenProfilePageForCat relies on Start having run first. The gallery list is
 * built before the open animation, and tiles are created only in the open callback. Closing clears
 * the gallery in the close callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatProfilePanelScript : MonoBehaviour {

	private Image catImage;
	private Text catName;
	private Text lastSeen;
	private Text timesVisited;
	private Text personality;
	private Text description;
	private GalleryController galleryPanel;
	private ScreenButton button;

	void Start () {
		Transform descriptionPanel = this.transform.Find ("DescriptionPanel");
		catName = descriptionPanel.Find("CatName").GetComponent<Text> ();
		lastSeen = descriptionPanel.Find("LastSeen").GetComponent<Text> ();
		timesVisited = descriptionPanel.Find("TimesVisited").GetComponent<Text> ();
		personality = descriptionPanel.Find("Personality").GetComponent<Text> ();
		description = descriptionPanel.Find ("Description").GetComponent<Text> ();

		catImage = this.transform.Find("CatImage").GetComponent<Image> ();
		galleryPanel = this.transform.Find ("GalleryPanel").GetComponent<GalleryController> ();

		button = this.GetComponent<ScreenButton> ();
	}

	public void OpenProfilePageForCat(string catId) {
		Cat cat = DataController.Controller.GetCatWithId (catId);
		// The Resources path is PATH_TO_CAT_IMAGES followed by "profile_" and the id; for example,
		// id "7" gives "profile_7" under that folder.
		string imageName = "profile_" + catId;
		Sprite catSprite = Resources.Load (GlobalVariables.PATH_TO_CAT_IMAGES + imageName, typeof(Sprite)) as Sprite;

		catImage.sprite = catSprite;
		catName.text = cat.Name;
		lastSeen.text = "Last seen on " + cat.LastMet.ToShortDateString();
		timesVisited.text = "# of visits: " + cat.TimesVisited;
		personality.text = "Personality: " + DataController.Controller.GetCharacterFor (cat.Id);
		description.text = DataController.Controller.GetDescriptionForCat (cat.Id);
		// This builds the list of screenshot paths containing catId but creates no tiles yet.
		galleryPanel.FetchAllCatImages (catId);

		button.Open (() => {
			galleryPanel.LoadImages ();
		});
	}

	public void OnBackButtonPressed() {
		SFXScript.SFXController.OnCatProfileBackButtonPressed ();
		button.Close (() => {
			galleryPanel.RemoveAllImages ();
		});
	}
}
