/*
 * Moves, scales, fades and resizes the GameObject it is attached to. Update applies a continuous
 * pulse while shouldScale is set and snaps the scale back to 1 otherwise. Movement, fading and
 * zooming run as coroutines; the Cor methods and the fade methods return an IEnumerator so a
 * caller can yield on them and wait until they finish.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class AnimationsScript : MonoBehaviour {
	public bool shouldScale;
	private int speed = 5;
	private float range = 0.2f;



	void Update() {
		if (shouldScale) {
			scaleAnimation ();
		} else {
			stopScaleAnimation();
		}
	}

	void scaleAnimation() {
		// Scale swings between 0.8 and 1.2 around 1, with a period of about 1.26 seconds (2π
		// divided by speed 5); z stays 1.
		float scale = 1.0f + Mathf.Sin (Time.time * speed) * range;
		transform.localScale = new Vector3 (scale, scale, 1.0f);
	}

	void stopScaleAnimation()
	{
		// Only x and y are checked, so the reset is written only when a pulse has left them away
		// from 1.
		if(transform.localScale.x != 1.0f || transform.localScale.y != 1.0f)
		{
			transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		}
	}



	public void MoveTo(float new_x, float new_y, Action callback, float duration = 0.6f) {
		StartCoroutine (moveTo (new_x, new_y, callback, duration));
	}

	private IEnumerator moveTo(float new_x, float new_y, Action callback, float duration) {
		float t = 0;

		Vector3 destination = new Vector3 (new_x, new_y, 1.0f);

		// Each frame lerps from the current position rather than the start, so the easing
		// compounds. Once t passes 1, SmoothStep returns 1, the last frame lands exactly on the
		// destination, and then the optional callback runs; z is forced to 1.
		while (t < 1) {
			t += Time.deltaTime / duration;
			transform.position = Vector3.Lerp (transform.position, destination, Mathf.SmoothStep (0f, 1f, t));

			yield return null;
		}

		if (callback != null) {
			callback ();
		}
	}

	public void Move(float d_h, float d_y, Action callback, float duration = 0.6f) {
		StartCoroutine (move (d_h, d_y, callback, duration));
	}

	private IEnumerator move(float d_h, float d_v, Action callback, float duration) {
		float t = 0;

		// The target is fixed once, from the local position at the start, so the offsets are
		// relative to where the object was when move began.
		Vector3 destination = new Vector3 (transform.localPosition.x + d_h, transform.localPosition.y + d_v, 1.0f);

		while (t < 1) {
			t += Time.deltaTime / duration;
			transform.localPosition = Vector3.Lerp (transform.localPosition, destination, Mathf.SmoothStep (0f, 1f, t));

			yield return null;
		}

		if (callback != null) {
			callback ();
		}
	}

	/// <summary>
	/// Needs an Image on this GameObject and only runs when started with StartCoroutine. Each frame
	/// closes fadeSpeed times deltaTime of the remaining gap to fully transparent; fadeIn does the
	/// same toward white.
	/// </summary>
	public IEnumerator fadeout(float fadeSpeed = 5.0f) {
		Image image = gameObject.GetComponent<Image> ();

		while (image.color != Color.clear) {
			image.color = Color.Lerp (image.color, Color.clear, fadeSpeed * Time.deltaTime);

			yield return null;
		}
	}

	public IEnumerator fadeIn(float fadeSpeed = 5.0f) {
		Image image = gameObject.GetComponent<Image> ();

		while (image.color != Color.white) {
			image.color = Color.Lerp (image.color, Color.white, fadeSpeed * Time.deltaTime);

			yield return null;
		}
	}

	public void ZoomOut(float duration = 0.6f) {
		StartCoroutine (zoom (0f, duration));
	}

	public IEnumerator ZoomOutCor(float duration = 0.6f) {
		yield return StartCoroutine (zoom (0f, duration));
	}

	public IEnumerator ZoomInCor(float sideLen, float duration = 0.6f) {
		yield return StartCoroutine (zoom (sideLen, duration));
	}

	public void ZoomIn(float sideLen, float duration = 0.6f) {
		StartCoroutine (zoom (sideLen, duration));
	}

	private IEnumerator zoom(float sideLen, float duration) {
		float t = 0;

		Vector2 destinationSize = new Vector2(sideLen, sideLen);

		while (t < 1) {
			t += Time.deltaTime / duration;
			// Resizes the RectTransform toward a sideLen by sideLen square, so ZoomOut shrinks it
			// to zero size.
			GetComponent<RectTransform>().sizeDelta = Vector2.Lerp (GetComponent<RectTransform>().sizeDelta, destinationSize, Mathf.SmoothStep (0f, 1f, t));

			yield return null;
		}
	}

	public bool ShouldScale {
		get {
			return this.shouldScale;
		} 
		set {
			this.shouldScale = value;
		} 
	}
}
