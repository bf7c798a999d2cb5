/*
 * Coroutines that slide a ScrollRect horizontally by a fixed step each frame until it nears one
 * end; callers run them with StartCoroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

	[RequireComponent(typeof(ScrollRect))]
	public class ScrollerScript : MonoBehaviour {
		
		ScrollRect _scrollRect;

		/// <summary>
		/// _scrollRect is assigned here, so the coroutines must be started after Start has run.
		/// </summary>
		private void Start()
		{
			_scrollRect = GetComponent<ScrollRect>();
		}

		/// <summary>
		/// Adds speed to the normalized position each frame and stops once it passes 0.995; with
		/// the default 0.01, starting from 0, that takes about 100 frames.
		/// </summary>
		public IEnumerator moveRight(float speed = 0.01f)
		{
		while (_scrollRect.horizontalNormalizedPosition < 0.995f) {
	            float value = _scrollRect.horizontalNormalizedPosition;
	            _scrollRect.horizontalNormalizedPosition = Mathf.Min (value + speed, 1.0f);
	            yield return null;           
	        }
	    }

	    public IEnumerator moveLeft(float speed = 0.01f)
		{
			while (_scrollRect.horizontalNormalizedPosition > 0.005f) {
	            float value = _scrollRect.horizontalNormalizedPosition;
	            _scrollRect.horizontalNormalizedPosition = Mathf.Max (value - speed, 0.0f);
	            yield return null;           
	        }
	    }
	}
