/*
 * Shows and hides groups of ScreenButton children: the default set, the side menu, the camera
 * controls and the placing-mode close button. The camera and placing modes first close everything,
 * and leaving either mode reopens only the buttons whose initial state is OPEN.
 * The shop button plays the side-button sound and loads the shop scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsPanel : MonoBehaviour 
{
	public void CloseAll()
	{
		// Every direct child needs a ScreenButton; otherwise GetComponent returns null and the
		// Close call throws.
		foreach(Transform child in transform)
		{
			ScreenButton childScreenButton = child.GetComponent<ScreenButton>();
			childScreenButton.Close();
		}
	}

	public void BringAllBack()
	{
		foreach(Transform child in transform)
		{
			ScreenButton childScreenButton = child.GetComponent<ScreenButton>();
			// Only buttons whose initial state is OPEN come back, which returns the screen to its
			// default set.
			if (childScreenButton.initState == ScreenButton.InitState.OPEN) {
				childScreenButton.Open ();
			}
		}
	}

	public void OnMenuButtonPressed()
	{
		SFXScript.SFXController.OnMenuButtonPressed ();
		OpenSideButtons();
	}

	public void OnShopButtonPressed()
	{
		SFXScript.SFXController.OnSideButtonsPressed ();
		// "Test" is the shop scene; TutorialScript waits for a scene of that name too.
		SceneManager.LoadScene("Test");
	}

	public void OpenSideButtons()
	{
		transform.Find("AlbumButton").GetComponent<ScreenButton>().Open();
		transform.Find("ShopButton").GetComponent<ScreenButton>().Open();
		transform.Find("MementosButton").GetComponent<ScreenButton>().Open();
		transform.Find("SettingsButton").GetComponent<ScreenButton>().Open();
	}

	public void OpenCameraButtons()
	{
		CloseAll();
		transform.Find("GalleryButton").GetComponent<ScreenButton>().Open();
		transform.Find("ShutterButton").GetComponent<ScreenButton>().Open();
		transform.Find("BackButton").GetComponent<ScreenButton>().Open();
	}

	public void CloseCameraButtons()
	{
		transform.Find("GalleryButton").GetComponent<ScreenButton>().Close();
		transform.Find("ShutterButton").GetComponent<ScreenButton>().Close();
		transform.Find("BackButton").GetComponent<ScreenButton>().Close();
		BringAllBack();
	}

	public void HideCameraButtons()
	{
		// Only the images are disabled, so the buttons keep their open state, and
		// ReEnableCameraButtons shows them again as they were.
		transform.Find("GalleryButton").GetComponent<UnityEngine.UI.Image>().enabled = false;
		transform.Find("ShutterButton").GetComponent<UnityEngine.UI.Image>().enabled = false;
		transform.Find("BackButton").GetComponent<UnityEngine.UI.Image>().enabled = false;
	}

	public void ReEnableCameraButtons()
	{
		transform.Find("GalleryButton").GetComponent<UnityEngine.UI.Image>().enabled = true;
		transform.Find("ShutterButton").GetComponent<UnityEngine.UI.Image>().enabled = true;
		transform.Find("BackButton").GetComponent<UnityEngine.UI.Image>().enabled = true;
	}

	public void OpenPlacingMode()
	{
		CloseAll();
		transform.Find("ClosePlacingModeButton").GetComponent<ScreenButton>().Open();
	}

	public void ClosePlacingMode()
	{
		transform.Find("ClosePlacingModeButton").GetComponent<ScreenButton>().Close();
		BringAllBack();
	}
}
