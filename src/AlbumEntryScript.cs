/*
 * Fills one album tile with a cat's profile image and name, using a generic unknown image for
 * unseen cats. When a seen tile is tapped, it opens the profile panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumEntryScript : MonoBehaviour
{
    private CatProfilePanelScript catProfile;
    private string catId = string.Empty;
    private bool seen;

    public void OpenProfilePage()
    {
        // seen starts false, so a tap before InitializeForCat, or on an unseen cat, does nothing.
        if (seen)
        {
            SFXScript.SFXController.OnCatProfilePressed();
            catProfile.OpenProfilePageForCat(catId);
        }
    }

    public void InitializeForCat(string catId, CatProfilePanelScript script)
    {
        this.catId = catId;
        catProfile = script;
        seen = DataController.Controller.GetCatWithId(catId).Seen;

        string spritePath = seen ? "profile_" + catId : "profile_unknown";
        // The tile needs child objects named CatImage and Name.
        Sprite catSprite = Resources.Load(GlobalVariables.PATH_TO_CAT_IMAGES + spritePath, typeof(Sprite)) as Sprite;
        transform.Find("CatImage").GetComponent<Image>().sprite = catSprite;

        string name = DataController.Controller.GetCatNameForId(catId);
        transform.Find("Name").GetComponent<Text>().text = name;
    }


}
