/*
 * Captures the screen as a JPG while the camera buttons are hidden, plays the flash overlay, and
 * writes the file on a background thread. It also enters and leaves camera mode, which opens or
 * closes the camera buttons and turns pinch zoom on the background on or off. The screenshot
 * coroutine hides the buttons first, captures at the end of the frame, and shows the buttons again
 * once the write has started.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using Firebase.Analytics;

public class CameraScript : MonoBehaviour {

	public GameObject flash;
	public GameObject buttonsPanelObj;
	public GameObject backgroundObj;
	private ButtonsPanel buttonsPanel;

	void Awake() {
		buttonsPanel = buttonsPanelObj.GetComponent<ButtonsPanel> ();
	}

	void TakeScreenshot () {
		StartCoroutine (Screenshot ());
		FirebaseAnalytics.LogEvent ("picture_taken");
	}

	IEnumerator Screenshot() {
		Util.CreateDirectory ();
		buttonsPanel.HideCameraButtons ();

		// ReadPixels copies whatever has been drawn so far, so waiting for the end of the frame
		// makes sure the finished frame, without the hidden buttons, is captured.
		yield return new WaitForEndOfFrame ();

		Texture2D screenImage = new Texture2D(Screen.width, Screen.height);
		screenImage.ReadPixels(new Rect(0,0,Screen.width,Screen.height), 0, 0);
		// The flash starts only after the pixels are read, so the white overlay never appears in
		// the screenshot.
		flash.GetComponent<FlashScript> ().Flash ();
		yield return null;
		screenImage.Apply();
		yield return null;

		byte[] imageBytes = screenImage.EncodeToJPG ();
		yield return null;

		Destroy (screenImage);
		string name = Util.ScreenShotName ();

		// The bytes are already encoded, so the thread only does file IO and touches no Unity
		// objects.
		new Thread (() => {
			System.IO.File.WriteAllBytes (name, imageBytes);
		}).Start ();
		buttonsPanel.ReEnableCameraButtons ();
	}

	public void OnShutterButtonPressed() {
		SFXScript.SFXController.OnShutterPressed ();
		TakeScreenshot ();
	}

	public void OnCameraButtonPressed() {
		SFXScript.SFXController.OnBottomButtonsPressed ();

		ScreenButton buttonScript = GameObject.Find("CameraButton").GetComponent<ScreenButton> ();
		if (buttonScript.State == ScreenButton.ButtonState.CLOSED) {
			EnterCameraMode ();
		}
	}

	public void OnCameraBackButtonPressed() {
		SFXScript.SFXController.OnCameraBackButtonPressed ();
		LeaveCameraMode ();
	}

	void EnterCameraMode() {
		buttonsPanel.OpenCameraButtons ();
		backgroundObj.GetComponent<PinchZoom> ().enabled = true;
	}

	void LeaveCameraMode() {
		buttonsPanel.CloseCameraButtons ();
		backgroundObj.GetComponent<PinchZoom> ().ResetZoom ();
		backgroundObj.GetComponent<PinchZoom> ().enabled = false;
	}

}
