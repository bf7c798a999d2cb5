/*
 * Popup that lists every animation preview for a chosen placeholder object. OpenFor records the
 * placeholder, rebuilds the button list from the fixed name-to-scale table, and shows the popup.
 * Each new button is handed the placeholder, so clicking one changes that object's animation.
 * Close hides the popup and drops the reference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class AnimationTesterPopup : MonoBehaviour {

	public GameObject buttonPrefab;
	public GameObject list;
	GameObject placeholder;

	/// <summary>
	/// The placeholder must be set before UpdateList, because each button receives it at creation
	/// time.
	/// </summary>
	public void OpenFor(GameObject placeholder) {
		this.placeholder = placeholder;
		UpdateList ();
		Open ();
	}

	void Open() {
		gameObject.SetActive (true);
	}

	public void Close() {
		// Buttons that were already built keep their own reference; the list is rebuilt on the
		// next OpenFor.
		placeholder = null;
		gameObject.SetActive (false);
	}

	void UpdateList() {
		// Clears buttons from a previous opening so entries do not pile up. Unity's Destroy takes
		// effect at the end of the frame, so the old children disappear then, after the new ones
		// have been added.
		foreach(Transform child in list.transform) {
			GameObject.Destroy(child.gameObject);
		}
			
		foreach (KeyValuePair<string, float> entry in AnimationScales) {
			GameObject item = Instantiate (buttonPrefab);
			item.GetComponent<AnimationTesterButton> ().Init (entry.Key, entry.Value ,placeholder);
			// Passing false keeps the prefab's local layout values instead of preserving its world
			// position under the new parent.
			item.transform.SetParent (list.transform, false);
		}
	}

	/// <summary>
	/// Builds a new dictionary on every read. Each key is an animation resource name under the
	/// folder AnimationTesterButton loads from, and each value is the scale applied to the
	/// placeholder. Dictionary.Add throws on a repeated key, so every entry must be unique.
	/// </summary>
	Dictionary<string, float> AnimationScales {
		get {
			Dictionary <string, float> dict = new Dictionary<string, float> ();
			dict.Add ("cinnamon~ball", 1.13f);
			dict.Add ("beast~ball", 1.4f);
			dict.Add ("jasper~basketball", 1.37f);
			dict.Add ("mango~basketball", 1.37f);
			dict.Add ("space~bed", 0.888f);
			dict.Add ("beast~bed", 1f);
			dict.Add ("cuddles~bed", 1f);
			dict.Add ("jasper~blanket", 1.3f);
			dict.Add ("brownie~blanket", 1.3f);
			dict.Add ("midnight~blanket", 1.3f);
			dict.Add ("cinnamon~blanket", 1.3f);
			dict.Add ("tiger~blanket", 1.3f);
			dict.Add ("buttons~book", 1.1f);
			dict.Add ("brownie~book", 1.3f);
			dict.Add ("jasper~book", 1.3f);
			dict.Add ("space~book", 1.3f);
			dict.Add ("dusty~cardboard_box", 1.5f);
			dict.Add ("nutmeg~cardboard_box", 1.5f);
			dict.Add ("dusk~cardboard_box", 1.5f);
			dict.Add ("midnight~cushion", 1.36f);
			dict.Add ("cuddles~cushion", 1.36f);
			dict.Add ("brownie~cushion", 1.36f);
			dict.Add ("king~fan", 1.4f);
			dict.Add ("midnight~fan", 1.4f);
			dict.Add ("cinnamon~grocery_bag", 1.6f);
			dict.Add ("brownie~grocery_bag", 1.7f);
			dict.Add ("storm~grocery_bag", 1.1f);
			dict.Add ("chiko~hammock", 1.7f);
			dict.Add ("pumpkin~hammock", 1.5f);
			dict.Add ("dusty~hammock", 1.5f);
			dict.Add ("winter~hamsterwheel", 1.7f);
			dict.Add ("tiger~hamsterwheel", 1.7f);
			dict.Add ("panther~hamsterwheel", 1.7f);
			dict.Add ("beast~hulahoop", 1.1f);
			dict.Add ("buttons~hulahoop", 1.1f);
			dict.Add ("hammer~laptop", 1.6f);
			dict.Add ("dusk~laptop", 1.455f);
			dict.Add ("winter~laptop", 1.455f);
			dict.Add ("winter~mouse", 1.7f);
			dict.Add ("pumpkin~mouse", 1.7f);
			dict.Add ("midnight~scratchpost", 2f);
			dict.Add ("beast~scratchpost", 2f);
			dict.Add ("chiko~slide", 2.1f);
			dict.Add ("panther~slide", 2.1f);
			dict.Add ("nutmeg~whale_tent", 1.425f);
			dict.Add ("space~whale_tent", 1.425f);
			dict.Add ("storm~whale_tent", 1.425f);
			dict.Add ("jasper~whale_tent", 1.425f);
			dict.Add ("tiger~tiger_tent", 1.425f);
			dict.Add ("king~whack_a_mouse", 1.4f);
			dict.Add ("tiger~yarn", 1.25f);
			dict.Add ("mango~yarn", 1.25f);
			dict.Add ("bobmeows~paint", 1.3f);
			dict.Add ("cuddles~paint", 1.3f);
			dict.Add ("mango~paint", 1.3f);
			dict.Add ("tiger~aquarium", 2f);
			dict.Add ("sofishticat~aquarium", 2f);
			dict.Add ("panther~aquarium", 2f);
			dict.Add ("dusty~little_house", 1.8f);
			dict.Add ("hammer~little_house", 1.8f);
			dict.Add ("dusty~catchews_regular", 1.3f);
			dict.Add ("tiger~catchews_regular", 1.3f);
			dict.Add ("king~catchews_regular", 1.3f);
			dict.Add ("pumpkin~catchews_deluxe", 1.3f);
			dict.Add ("brownie~doughnut_box", 1.35f);
			dict.Add ("nutmeg~doughnut_box", 1.35f);
			dict.Add ("chieffluffums~doughnut_box", 1.2f);
			dict.Add ("buttons~tuna", 0.9f);
			dict.Add ("chiko~icecream", 0.97f);
			dict.Add ("mango~icecream", 0.97f);
			dict.Add ("cinnamon~milk", 1.7f);
			dict.Add ("beast~water", 1.3f);

			return dict;
		}
	}
}
