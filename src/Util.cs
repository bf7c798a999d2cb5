/*
 * Holds shared helpers: random rules for gift currency and amount, item damage, cats leaving or
 * arriving and weighted idle transitions, all drawing on one System.Random. It also builds
 * screenshot paths and counts screenshots, scales textures bilinearly and tests RectTransforms
 * against the screen. The screenshot helpers all work under Application.persistentDataPath plus
 * the screenshots folder, and a file counts as a screenshot only by the name pattern
 * ScreenShotName produces.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;


public static class Util
{
    /// <summary>
    /// All helpers share this one generator, and System.Random isn't thread-safe, so calls belong
    /// on one thread.
    /// </summary>
    public static System.Random rand = new System.Random();

	//called by the death timer to figure out what the gift will be
	public static GlobalVariables.Currency PickGiftCurrency(int generousity, int worth){
		// The threshold grows with the product; for example, generousity 8 and worth 6 give
		// 48/130, about 0.37. Products of 130 or more give at least 1, and then NextDouble, which
		// is below 1, always picks DIAMOND.
		float threshold = generousity * worth /130f;
		// Any threshold of 0.05 or less becomes 0.03.
		threshold = threshold > 0.05f ? threshold : 0.03f;

		GlobalVariables.Currency currency;

		if (rand.NextDouble() <= threshold) {
			currency = GlobalVariables.Currency.DIAMOND; //at least 3% of chance to get a diamond as a gift
		} else {
			currency = GlobalVariables.Currency.COIN;
		}

		return currency;
	}

	//called when player balance is about to be increased
	public static int PickGiftAmount(int generousity, int worth, GlobalVariables.Currency currency){
		// Next excludes its upper bound, so coins draw 15 to 29 and diamonds 2 to 7.
		int range = currency == GlobalVariables.Currency.COIN ? rand.Next(15, 30) : rand.Next(2, 8);
		// For example, range 20, generousity 3 and worth 5 give 20*3*5/50 = 6. Integer division
		// rounds down, and the Max below keeps the result at least 1.
		int amount = range * generousity * worth /50;
		
		return Math.Max(amount, 1);
	}

	//called as the cat's animation is about to damage an item
	public static int PickDamageValue(string itemId, string catId){
		int strength = DataController.Controller.GetStrengthFor(catId);
		// Next(0, 101) draws 0 to 100, so strength 30 makes a critical hit on 30 of 101 values.
		// Strength 0 or less never crits, and 101 or more always does.
		bool critical = rand.Next(0, 101) < strength;
		// The base hit is 1 to 10 and a critical adds 5 to 10, so damage ranges from 1 to 20.
		int amount = rand.Next(1, 11) + (critical ? rand.Next(5, 11) : 0); 

		return amount;
	}

    

	//called after item has been damaged
	public static bool ShouldRemoveCat(string itemId, string catId){
		int chance = rand.Next(0, 100);
		// chance runs 0 to 99, so values 51 to 99 mean leaving, which is 49 of 100.
		bool shouldLeave = chance > 50;

		return shouldLeave;
	}

	//called after item has been damaged
	public static bool ShouldPlaceCat(string itemId, string catId){
		int rareness = DataController.Controller.GetRarenessFor(catId); //between 1-10
		int chance = (11 - rareness) * 2 - 1; // 1: 19, 10: 1
		float generated = rand.Next(0,100);
		// Values 0 through chance pass, so the odds are chance+1 in 100: rareness 1 gives 20%,
		// rareness 10 gives 2%.
		bool shouldPlace = (generated <= chance);
		
		return shouldPlace;
	}


	//idle probability
	public static int PickTransition(List<int> states, List<int> weights){
		// States and weights pair up by index, so mismatched or empty lists return -1.
		if (weights.Count == 0 || weights.Count != states.Count){
            return -1;
		}
		
        int count = weights.Count;

        int sum = 0;
        foreach(int s in weights) {
            sum += s;
        }
        
        // For weights [1,3], sum is 4. rnd 0 returns states[0], and rnd 1 to 3 returns states[1].
        // If every weight is 0, rnd is 0, nothing matches and -1 is returned; a negative sum makes
        // Next throw.
        int rnd = rand.Next(0, sum);

        int choice = 0;

        for (int i = 0; i < count; i++) {
            choice += weights[i];
            if (rnd < choice) {
                return states[i];
            }
        }

        return -1;

	}

    /// <summary>
    /// Shuffles a copy, so the caller's list keeps its order.
    /// </summary>
    public static List<string> GetShuffledListOfCats(List<string> list) {
        List<string> cats = new List<string>();
        foreach (string s in list) {
            cats.Add(s);
        }

        Shuffle(cats);
        return cats;
    }

    /// <summary>
    /// A Fisher-Yates shuffle in place: walking down from the end, each position swaps with a
    /// random index from 0 to n inclusive, so every order is equally likely.
    /// </summary>
    public static void Shuffle<T>(this IList<T> list)
    {
        
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = Util.rand.Next(n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    public static bool IsScreenshot(string filename)
	{
		// The match is case-sensitive and tests a bare file name, not a full path.
		return filename.StartsWith("screen_") && filename.EndsWith(".jpg");
	}

    public static string PathToScreenshotFile(string fileName) {
        return Application.persistentDataPath + "/" + GlobalVariables.SCREENSHOTS_DIRECTORY + "/" + fileName;
    }

    /// <summary>
    /// Must run before ScreenshotsCount, since Directory.GetFiles throws when the folder is
    /// missing.
    /// </summary>
    public static void CreateDirectory() {
        DirectoryInfo dir = new DirectoryInfo(Application.persistentDataPath + "/" + GlobalVariables.SCREENSHOTS_DIRECTORY);
        if (!dir.Exists) {
            dir.Create();
        }
    }
    
    public static int ScreenshotsCount() {
        int count = 0;

        string path = Application.persistentDataPath + "/" + GlobalVariables.SCREENSHOTS_DIRECTORY;
        foreach (string fileName in Directory.GetFiles(path)) {
            // GetFiles returns full paths, so this keeps the text after the last '/'. If no '/' is
            // found, LastIndexOf gives -1 and the whole path is kept.
            string name = fileName.Substring(fileName.LastIndexOf("/") + 1, fileName.Length - (fileName.LastIndexOf("/")) - 1);
            if (!IsScreenshot(name)) {
                continue;
            }
            count++;
        }

        return count;
    }

    public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        // Mipmaps are on, and GetPixels(0) reads only the top level, which has
        // targetWidth*targetHeight pixels. The source must be readable for GetPixelBilinear to
        // work.
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
        Color[] rpixels = result.GetPixels(0);
        float incX = 1.0f / targetWidth;
        float incY = 1.0f / targetHeight;
        for (int px = 0; px < rpixels.Length; px++)
        {
            // Each flat index maps to column px % width and row px / width. For width 4, px 5 is
            // column 1 and row 1, so it samples at u 0.25 and v 1/targetHeight.
            rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor(px / targetWidth));
        }
        result.SetPixels(rpixels, 0);
        // Apply uploads the pixels and, because mipmaps are on, rebuilds the lower mip levels from
        // level 0.
        result.Apply();
        return result;
    }

    public static string ScreenShotName() {
        // Returns a full path, and the local timestamp has millisecond resolution, so two shots in
        // the same second with the same visible cats get names of their own.
        return string.Format("{0}/{1}/screen_{2}_{3}.jpg" , Application.persistentDataPath , GlobalVariables.SCREENSHOTS_DIRECTORY ,System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff") , DataController.Controller.GetAllVisibleCatsString());
    }

	public static Vector3 GetCenter(RectTransform rect){
		Vector3[] corners = new Vector3[4];

		rect.GetWorldCorners(corners);

		// GetWorldCorners orders corners bottom-left, top-left, top-right, bottom-right, so
		// corners 0 and 3 span the width and corners 0 and 1 span the height. z is dropped to 0.
		float centerX = (corners[0].x + corners[3].x) / 2;
		float centerY = (corners[0].y + corners[1].y) / 2;

		return new Vector3(centerX, centerY);
	}

	public static int CountVisibleCornersAndCentre(RectTransform rect){
		// World corners are tested against a pixel rectangle, so the count is in screen terms only
		// when world units equal pixels, as on a Screen Space - Overlay canvas. The result runs
		// from 0 to 5.
		Rect screen = new Rect(0,0,Screen.width, Screen.height);

		Vector3[] corners = new Vector3[4];
		rect.GetWorldCorners(corners);
		
		int visiblePoints = 0;
		for (int i = 0; i < corners.Length; i++) {
			if (screen.Contains(corners[i])) {
				visiblePoints++; //corner is visible
			}
		}
		
		float centerX = (corners[0].x + corners[3].x) / 2;
		float centerY = (corners[0].y + corners[1].y) / 2;
		Vector3 center = new Vector3(centerX, centerY);
		
		if (screen.Contains(center)) {
			visiblePoints++; //centre is visible
		}

		return visiblePoints;
	}

	public static void HideIfClickedOutside(GameObject panel, Action OnHidePanel, bool includeInside = false) {
		// GetMouseButtonUp is true only in the frame of release, so this has to be polled every
		// frame to catch the click.
		if(Input.GetMouseButtonUp(0) && panel.activeSelf) {
			// With includeInside true, any release hides the panel, whether the click was inside
			// or outside it.
			if (! RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition) || includeInside ) { //click wasnt over shop => panel
				OnHidePanel();
			}
		}
	}

}
