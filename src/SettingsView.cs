/*
 * Drives the settings screen. It finds its toggles and buttons by fixed child names and shows the
 * stored sound, music and gyroscope settings. Each toggle is wired to play a click, write the new
 * value to DataController and log a Firebase Analytics event. The side buttons open the store
 * review prompt, a mail composer addressed to the game's feedback address, or the credits panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using VoxelBusters.NativePlugins;

public class SettingsView : MonoBehaviour {

	private GameObject creditsPanel;
	private Toggle soundToggle;
	private Toggle musicToggle;
	private Toggle gyroscopeToggle;

	private Button rateUsBtn;
	private Button feedbackBtn;
	private Button creditsBtn;

	/// <summary>
	/// Every Find here expects the named child to exist; if one is renamed, Find returns null and
	/// the chained .gameObject throws.
	/// </summary>
	private void Start()
	{
		creditsPanel = transform.Find("Credits").gameObject;

		Transform soundTransform = transform.Find ("SoundPanel");
		GameObject soundObj = soundTransform.Find("SoundToggle").gameObject ;
		GameObject musicObj = soundTransform.Find("MusicToggle").gameObject;
		GameObject gyroscopeObj = soundTransform.Find("GyroscopeToggle").gameObject;

		Transform sideTransform = transform.Find ("SidePanel");
		GameObject rateUsObj = sideTransform.Find ("RateUsButton").gameObject;
		GameObject feedbackObj = sideTransform.Find("FeedbackButton").gameObject;
		GameObject creditsObj = sideTransform.Find ("CreditsButton").gameObject;

		soundToggle = soundObj.GetComponent<Toggle>();
		musicToggle = musicObj.GetComponent<Toggle>();
		gyroscopeToggle = gyroscopeObj.GetComponent<Toggle>();

		rateUsBtn = rateUsObj.GetComponent<Button>();
		feedbackBtn = feedbackObj.GetComponent<Button>();
		creditsBtn = creditsObj.GetComponent<Button>();


		// UpdateView must run before AddListeners. Setting isOn fires onValueChanged when the
		// value changes, so the reverse order would play clicks, rewrite the settings and log
		// analytics events at startup.
		UpdateView();
		AddListeners();
	}

	private void UpdateView()
	{
		soundToggle.isOn = DataController.Controller.IsSoundOn;
		musicToggle.isOn = DataController.Controller.IsMusicOn;
		gyroscopeToggle.isOn = DataController.Controller.IsGyroscopeEnabled;
	}

	private void AddListeners()
	{
		soundToggle.onValueChanged.AddListener ((bool newVal) => {
			// The click plays before IsSoundOn is written, so PlaySound judges it by the old
			// value: switching sound off still plays the click, and switching sound on is silent.
			SFXScript.SFXController.OnSettingsTogglePressed();
			DataController.Controller.IsSoundOn = newVal;
			FirebaseAnalytics.LogEvent("sound_changed", "state", newVal.ToString());
		});
		musicToggle.onValueChanged.AddListener ((bool newVal) => {
			SFXScript.SFXController.OnSettingsTogglePressed();
			DataController.Controller.IsMusicOn = newVal;
			FirebaseAnalytics.LogEvent("music_changed", "state", newVal.ToString());
		});
		gyroscopeToggle.onValueChanged.AddListener ((bool newVal) => {
			SFXScript.SFXController.OnSettingsTogglePressed();
			DataController.Controller.IsGyroscopeEnabled = newVal;
			FirebaseAnalytics.LogEvent("gyroscope_changed", "state", newVal.ToString());
		});

		rateUsBtn.onClick.AddListener(() => {
			SFXScript.SFXController.OnSettingsButtonPressed();
			FirebaseAnalytics.LogEvent("rateus_pressed");
			rateUs();
		});
		feedbackBtn.onClick.AddListener(() => {
			SFXScript.SFXController.OnSettingsButtonPressed();
			FirebaseAnalytics.LogEvent("send_feedback_opened");
			sendFeedback();
		});
		creditsBtn.onClick.AddListener(() => {
			SFXScript.SFXController.OnSettingsButtonPressed();
			FirebaseAnalytics.LogEvent("credits_viewed");
			showCredits();
		});
	}

	private void rateUs()
	{
		NPBinding.Utility.RateMyApp.AskForReviewNow();
	}

	private void sendFeedback()
	{
		// Without a mail service the button does nothing and shows no message.
		if(!NPBinding.Sharing.IsMailServiceAvailable())
		{
			return;
		}
		
		MailShareComposer mailShare	    = new MailShareComposer();
		mailShare.Subject				= "Catchu Feedback";
		mailShare.Body					= string.Empty;
		mailShare.IsHTMLBody			= false;
		mailShare.ToRecipients			= new string[] 
		{
			GlobalVariables.CATCHU_EMAIL
		};
		// The result callback only logs the share result.
		NPBinding.Sharing.ShowView(mailShare, (_result) => {
			Debug.Log("Finished sending feedback. Share Result = " + _result);
		});
	}

	private void showCredits()
	{
		creditsPanel.SetActive (true);
	}
}
