/*
 * Zooms a UI background between scale 1 and 2 with a two-finger pinch and keeps it covering the
 * screen, while passing one-finger drags to a ScrollRect. Update records whether exactly two
 * touches are down, applies the pinch and realigns the image every frame. The drag handlers
 * forward drags to the scroll only without a second finger, and they end the scroll drag as soon
 * as one lands. ResetZoom animates the scale back to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;

public class PinchZoom : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IEventSystemHandler {
	
	public float zoomSpeed = 0.001f;
	private RectTransform rect;

	public GameObject scrollableItem;
	private ScrollRect scroll;
	private bool isScrolling;
	private bool twoFingersTouch;

	void Start()
	{
		rect = gameObject.GetComponent<RectTransform>();
		scroll = scrollableItem.GetComponent<ScrollRect> ();
	}

	void Update() {
		if (Input.touchCount == 2) {
			if (!twoFingersTouch) {
				twoFingersTouch = true;
			}
			DetectZoom ();
		} else {
			if (twoFingersTouch) {
				twoFingersTouch = false;
			}
		}
		AlignImage ();
	}

	public void OnBeginDrag (PointerEventData eventData) {
		if (!twoFingersTouch) {
			isScrolling = true;
			scroll.OnBeginDrag (eventData);
		}
	}

	public void OnDrag (PointerEventData eventData) {
		if (isScrolling) {
			if (twoFingersTouch) {
				isScrolling = false;
				scroll.OnEndDrag (eventData);
			} else {
				scroll.OnDrag (eventData);
			}
		}
	}
	
	public void OnEndDrag (PointerEventData eventData) {
		if (isScrolling) {
			isScrolling = false;
			scroll.OnEndDrag (eventData);
		}
	}

	void DetectZoom()
	{	
		Touch touch0 = Input.GetTouch (0);
		Touch touch1 = Input.GetTouch (1);

		// Subtracting deltaPosition gives each finger's position in the last frame, so the change
		// in their distance is this frame's pinch.
		Vector2 touch0_prePosition = touch0.position - touch0.deltaPosition;
		Vector2 touch1_prePosition = touch1.position - touch1.deltaPosition;

		Vector2 point1 = touch0.position.x < touch1.position.x ? touch0.position : touch1.position;
		Vector2 point2 = point1 == touch0.position ? touch1.position : touch0.position;
		Vector2 midPoint = point1 + ((point2 - point1) * 0.5f);

		float prevTouchDeltaMag = (touch0_prePosition - touch1_prePosition).magnitude;
		float touchDeltaMag = (touch0.position - touch1.position).magnitude;

		float deltaMagnitudeDiff = touchDeltaMag - prevTouchDeltaMag;
		// For example, fingers spreading 40 px at zoomSpeed 0.001 give 0.04, which is clamped to
		// 0.03, so the scale changes by at most ±0.03 per frame.
		float zoom = Mathf.Min (deltaMagnitudeDiff * zoomSpeed, 0.03f);
		zoom = Mathf.Max (zoom, -0.03f);

		// Before scaling, the image is aligned with a buffer of |2 × zoom| times the screen size,
		// for example 64.8 px on a 1080 px width at zoom 0.03. An unbuffered pass follows after
		// the new scale.
		AlignImage (Mathf.Abs(Screen.width * zoom * 2), Mathf.Abs(Screen.height * zoom * 2));
		float localScale = transform.localScale.x + zoom;
		// Clamping to [1, 2] keeps the image from shrinking below its normal size.
		localScale = Mathf.Max (localScale, 1f);
		localScale = Mathf.Min (localScale, 2f);
		transform.localScale = new Vector3(localScale, localScale, 1);
		AlignImage ();
	}

	public void ResetZoom() {
		if (transform.localScale.x != 1f || transform.localScale.y != 1f) {
			StartCoroutine (zoomOut());
		}
	}

	IEnumerator zoomOut(float duration = .4f) {
		float t = 0f;
		Vector3 destinationScale = new Vector3(1, 1, 1);

		// t grows by deltaTime / 0.4 each frame, so the animation lasts about 0.4 s. SmoothStep
		// clamps t to 1, so the last step sets the scale to exactly 1.
		while(t < 1f) {
			t += Time.deltaTime / duration;
			transform.localScale = Vector3.Lerp (transform.localScale, destinationScale, Mathf.SmoothStep (0f, 1f, t));
			AlignImage ();
			yield return null;
		}
	}

	private void AlignImage(float x_buffer = 0f, float y_buffer = 0f) {
		float local_x = transform.localPosition.x;
		float local_y = transform.localPosition.y;

		Vector3[] corners = new Vector3[4];
		// The corners come back as bottom-left, top-left, top-right and bottom-right, and they are
		// compared with 0 and Screen.width/height as screen pixels.
		rect.GetWorldCorners (corners);

		// If the left edge is right of 0, the image moves left by that gap, so an edge at 20
		// shifts it by −20. Otherwise, if the right edge falls short of the screen width, it moves
		// right.
		if (corners[0].x + x_buffer > 0) {
			local_x -= (corners [0].x + x_buffer);
		} else if (corners[3].x < Screen.width + x_buffer) {
			local_x += (Screen.width - (corners [3].x + x_buffer));
		}

		if (corners[0].y + y_buffer > 0) {
			local_y -= (corners [0].y + y_buffer);
		} else if (corners[1].y < Screen.height + y_buffer) {
			local_y += (Screen.height - (corners [1].y + y_buffer));
		}

		// The z value is always set to 1.
		this.transform.localPosition = new Vector3(local_x, local_y, 1);
	}
}
