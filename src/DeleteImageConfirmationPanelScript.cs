/*
 * A confirmation pop-up for deleting an image: Open binds the yes button to the caller's callback
 * and shows the panel, and "no" or a click outside hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class DeleteImageConfirmationPanelScript : MonoBehaviour {

	void Update () {
		Util.HideIfClickedOutside(this.gameObject, () => { ClosePopUp(); }, false);
	}

	public void Open(System.Action OnDeleteConfirmed) {
		GameObject yesButton = this.transform.Find ("DeleteImageYesButton").gameObject;
		Button btn = yesButton.GetComponent<Button> ();

		// Old listeners are cleared first, so confirming runs only the callback from the latest
		// Open and not the callbacks from earlier opens.
		btn.onClick.RemoveAllListeners ();
		btn.onClick.AddListener (delegate {
			SFXScript.SFXController.OnConfirmDeleteImagePressed();
			OnDeleteConfirmed();
			ClosePopUp(); 
			FirebaseAnalytics.LogEvent("image_deleted");
		});

		OpenPopUp();
	}

	public void OnPressedNo() {
		SFXScript.SFXController.OnCancelDeleteImagePressed();
		ClosePopUp ();
	}

	private void OpenPopUp() {
		this.gameObject.SetActive (true);
	}

	private void ClosePopUp() {
		this.gameObject.SetActive (false);
	}
}
