/*
 * A screen flash overlay: Flash activates the object and sets the colour to flashColour for one
 * frame. Update then fades it toward clear, and one second later the object is deactivated.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FlashScript : MonoBehaviour {

	private Image image;
	private bool makeFlash;
	
	public float flashSpeed = 5f;
	public Color flashColour = new Color(1f, 1f, 1f, 1f);

	// Use this for initialization
	void Start () {
		image = this.gameObject.GetComponent<Image> ();
		this.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (makeFlash) {
			image.color = flashColour;
			makeFlash = false;
		} else {
			// Each frame moves a share of the remaining way to clear; for example, 5 × 0.016 s ≈
			// 8% per frame at 60 fps.
			image.color = Color.Lerp (image.color, Color.clear, flashSpeed * Time.deltaTime);
		}
	}

	public void Flash() {
		this.gameObject.SetActive (true);
		StartCoroutine (EnableFlash ());
	}

	private IEnumerator EnableFlash() {
		makeFlash = true;
		yield return new WaitForSeconds (1);
		this.gameObject.SetActive (false);
	}
}
