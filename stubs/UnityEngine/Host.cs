/*
 * Host part, not Unity's: what the start (example/) and the tests use to drive the stand-in engine
 * in place of a player and a device. It registers and loads scenes, runs frames, taps and drags
 * objects, sets the release of the mouse and the touches for the next frame, pauses and resumes,
 * and quits. Also the stand-in for UnityEngine.SceneManagement.
 */
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		static GameObject tapped;

		public static IList<Exception> Exceptions { get { return Engine.exceptions; } }

		public static void RegisterScene(string name, Action build) { Engine.sceneBuilders[name] = build; }

		/// <summary>
		/// Destroys every object that DontDestroyOnLoad did not keep and builds the named scene.
		/// </summary>
		public static void LoadScene(string name) { Engine.LoadScene(name); }

		/// <summary>
		/// A template for a prefab: it and its children run no scripts and are not found, and
		/// Instantiate makes live copies of it.
		/// </summary>
		public static void MarkTemplate(GameObject go) { go.isTemplate = true; }

		public static void RunFrame(float deltaTime) { Engine.RunFrame(deltaTime); }

		/// <summary>
		/// Every object alive and active, in the order they were made.
		/// </summary>
		public static List<GameObject> ActiveObjects()
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) {
					result.Add(go);
				}
			}
			return result;
		}

		public static string PathOf(GameObject go)
		{
			Transform parent = go.transform.parent;
			return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
		}

		/// <summary>
		/// A release of the mouse at this point in the next frame.
		/// </summary>
		public static void Release(Vector2 position) { Input.Release(position); }

		public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }

		public static Vector2 CentreOf(GameObject go)
		{
			Vector3[] corners = new Vector3[4];
			((RectTransform)go.transform).GetWorldCorners(corners);
			return new Vector2((corners[0].x + corners[2].x) / 2f, (corners[0].y + corners[2].y) / 2f);
		}

		/// <summary>
		/// A tap on the object in the next frame: Input sees a release at its centre, and its
		/// Button, or its Toggle, which flips, reacts when the object is active, shown (not scaled
		/// to nothing) and the control interactable, unless an active raycast filter that is not
		/// the object or one of its parents takes the point. Returns whether the control reacts.
		/// </summary>
		public static bool Tap(GameObject go)
		{
			Vector2 point = CentreOf(go);
			Input.Release(point);
			tapped = null;
			Selectable control = go.GetComponent<Selectable>();
			if (!go.activeInHierarchy || control == null || !control.isActiveAndEnabled || !control.interactable || !Shown(go) || Blocked(go, point)) {
				return false;
			}
			tapped = go;
			return true;
		}

		static bool Shown(GameObject go)
		{
			Vector3 s = go.transform.lossyScale;
			return s.x != 0f && s.y != 0f;
		}

		static bool Blocked(GameObject go, Vector2 point)
		{
			foreach (GameObject other in Engine.objects) {
				ICanvasRaycastFilter filter = other.GetComponent<ICanvasRaycastFilter>();
				if (filter == null || !other.activeInHierarchy || IsSelfOrParent(other, go)) {
					continue;
				}
				if (RectTransformUtility.RectangleContainsScreenPoint((RectTransform)other.transform, point) && filter.IsRaycastLocationValid(point, null)) {
					return true;
				}
			}
			return false;
		}

		static bool IsSelfOrParent(GameObject candidate, GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent) {
				if (t.gameObject == candidate) {
					return true;
				}
			}
			return false;
		}

		internal static void DeliverTap()
		{
			GameObject go = tapped;
			tapped = null;
			if (go == null || !go.activeInHierarchy) {
				return;
			}
			Toggle toggle = go.GetComponent<Toggle>();
			if (toggle != null) {
				toggle.isOn = !toggle.isOn;
			}
			Button button = go.GetComponent<Button>();
			if (button != null) {
				button.onClick.Invoke();
			}
		}

		public static void BeginDrag(GameObject go, Vector2 position)
		{
			PointerEventData data = new PointerEventData { position = position };
			foreach (IBeginDragHandler handler in Handlers<IBeginDragHandler>(go)) {
				handler.OnBeginDrag(data);
			}
		}

		public static void DragTo(GameObject go, Vector2 position)
		{
			PointerEventData data = new PointerEventData { position = position };
			foreach (IDragHandler handler in Handlers<IDragHandler>(go)) {
				handler.OnDrag(data);
			}
		}

		public static void EndDrag(GameObject go, Vector2 position)
		{
			PointerEventData data = new PointerEventData { position = position };
			foreach (IEndDragHandler handler in Handlers<IEndDragHandler>(go)) {
				handler.OnEndDrag(data);
			}
		}

		static List<T> Handlers<T>(GameObject go)
		{
			List<T> handlers = new List<T>();
			foreach (Component c in go.components) {
				if (c is T && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled)) {
					handlers.Add((T)(object)c);
				}
			}
			return handlers;
		}

		/// <summary>
		/// OnApplicationPause(paused) to every script.
		/// </summary>
		public static void Pause(bool paused) { Engine.SendToAll("OnApplicationPause", paused); }

		/// <summary>
		/// Ends the game: every object is destroyed, so OnDisable and OnDestroy run.
		/// </summary>
		public static void Quit()
		{
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.transform.parent == null) {
					Engine.DestroyNow(go);
				}
			}
			Engine.toDestroy.Clear();
			Engine.coroutines.Clear();
			Engine.activeScene = string.Empty;
			Engine.sceneToLoad = null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }

		/// <summary>
		/// Called during a frame, the scene is loaded at the end of that frame.
		/// </summary>
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
