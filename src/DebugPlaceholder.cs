/*
 * Clicking opens the animation test popup, passing this object as the one whose animation and
 * scale the buttons change.
 */
using UnityEngine;

public class DebugPlaceholder : MonoBehaviour {

	public GameObject popup;

	public void OnClick() {
		popup.GetComponent<AnimationTesterPopup> ().OpenFor (this.gameObject);
	}
}
