/*
 * Keeps one music object alive across scene loads and destroys any later copy. It mutes the
 * AudioSource whenever the stored music setting is off, checking on start and on each
 * OnMusicUpdated event.
 */
using UnityEngine;

public class SoundTrackScript : MonoBehaviour {

	static SoundTrackScript controller;
	AudioSource source;
	
	void Awake () {

		if (controller == null) {
			DontDestroyOnLoad (gameObject);
			controller = this;
		} else if (controller != this) {
			Destroy (gameObject);		
		}
		source = GetComponent<AudioSource> ();
	}

	void OnEnable() {
		DataController.OnMusicUpdated += UpdateMusic;
	}

	void OnDisable() {
		DataController.OnMusicUpdated -= UpdateMusic;
	} 

	void Start () {
		UpdateMusic ();
	}

	void UpdateMusic() {
		source.mute = !DataController.Controller.IsMusicOn;
	}
}
