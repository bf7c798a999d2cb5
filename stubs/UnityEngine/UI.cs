/*
 * Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and event system
 * interfaces (UnityEngine.EventSystems). Nothing is drawn: a Graphic keeps its colour and builds
 * its mesh through OnPopulateMesh when marked dirty, whose base adds the rect as one quad.
 * Buttons and toggles react to the taps that Host delivers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		/// <summary>
		/// Listeners wired in a scene, as the inspector stores them: a target object and a method
		/// name, with fixed arguments or, when none are given, the event's own. Instantiate points
		/// them at the copies; RemoveAllListeners leaves them, as in Unity.
		/// </summary>
		class PersistentCall
		{
			public Object target;
			public string method;
			public object[] arguments;
		}

		List<PersistentCall> persistentCalls = new List<PersistentCall>();

		/// <summary>
		/// Host part, not Unity's: the scene builder's wiring of a button or toggle.
		/// </summary>
		public void AddPersistentListener(Object target, string methodName, params object[] arguments)
		{
			persistentCalls.Add(new PersistentCall { target = target, method = methodName, arguments = arguments });
		}

		public abstract void RemoveAllListeners();

		protected void InvokePersistent(object[] eventArguments)
		{
			foreach (PersistentCall call in persistentCalls.ToArray()) {
				if (call.target == null) {
					continue;
				}
				object[] args = call.arguments.Length > 0 ? call.arguments : eventArguments;
				MethodInfo method = call.target.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public, null, Array.ConvertAll(args, a => a.GetType()), null);
				try {
					method.Invoke(call.target, args);
				} catch (TargetInvocationException e) {
					Engine.Report(e.InnerException);
				}
			}
		}

		internal UnityEventBase CopyFor(Dictionary<Object, Object> map)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			foreach (PersistentCall call in persistentCalls) {
				Object target;
				if (!map.TryGetValue(call.target, out target)) {
					target = call.target;
				}
				copy.persistentCalls.Add(new PersistentCall { target = target, method = call.method, arguments = call.arguments });
			}
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public override void RemoveAllListeners() { listeners.Clear(); }

		public void Invoke()
		{
			InvokePersistent(new object[0]);
			foreach (UnityAction call in listeners.ToArray()) {
				try {
					call();
				} catch (Exception e) {
					Engine.Report(e);
				}
			}
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		public override void RemoveAllListeners() { listeners.Clear(); }

		public void Invoke(T0 arg0)
		{
			InvokePersistent(new object[] { arg0 });
			foreach (UnityAction<T0> call in listeners.ToArray()) {
				try {
					call(arg0);
				} catch (Exception e) {
					Engine.Report(e);
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}
	}

	public class PointerEventData
	{
		public Vector2 position { get; set; }
	}

	public interface IEventSystemHandler
	{
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();
		readonly List<int> indices = new List<int>();

		public void Clear()
		{
			vertices.Clear();
			indices.Clear();
		}

		public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
		{
			vertices.Add(new UIVertex { position = position, color = color, uv0 = uv0 });
		}

		public void AddTriangle(int idx0, int idx1, int idx2)
		{
			indices.Add(idx0);
			indices.Add(idx1);
			indices.Add(idx2);
		}

		/// <summary>
		/// One vertex per triangle corner, three per triangle.
		/// </summary>
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in indices) {
				stream.Add(vertices[i]);
			}
		}
	}

	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		[NonSerialized] List<UIVertex> mesh = new List<UIVertex>();

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }

		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		protected bool useLegacyMeshGeneration { get; set; }

		/// <summary>
		/// Rebuilds the mesh at once; the stand-in draws nothing with it.
		/// </summary>
		public virtual void SetAllDirty()
		{
			VertexHelper vh = new VertexHelper();
			OnPopulateMesh(vh);
			vh.GetUIVertexStream(mesh);
		}

		/// <summary>
		/// Adds the rect as a quad: bottom-left 0, top-left 1, top-right 2, bottom-right 3, with
		/// the triangles 0-1-2 and 2-3-0.
		/// </summary>
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = rectTransform.rect;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), color, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(r.xMin, r.yMax), color, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMax), color, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMin), color, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		[NonSerialized] Sprite m_OverrideSprite;

		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
			set { m_OverrideSprite = value; }
		}
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool m_IsOn;

		/// <summary>
		/// A new value raises onValueChanged.
		/// </summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn != value) {
					m_IsOn = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}

	/// <summary>
	/// Scrolls its content inside its own rect: the normalized position 0 shows the content's
	/// left edge and 1 its right edge, and a drag moves the content with the pointer.
	/// </summary>
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		[NonSerialized] Vector2 lastPointer;

		float HiddenWidth
		{
			get { return content == null ? 0f : content.rect.width * content.localScale.x - ((RectTransform)transform).rect.width; }
		}

		public float horizontalNormalizedPosition
		{
			get
			{
				float hidden = HiddenWidth;
				if (hidden <= 0f) {
					return 0f;
				}
				float left = content.localPosition.x - content.rect.width * content.localScale.x / 2f;
				float viewLeft = ((RectTransform)transform).rect.xMin;
				return (viewLeft - left) / hidden;
			}
			set
			{
				float hidden = HiddenWidth;
				if (hidden <= 0f) {
					return;
				}
				float viewLeft = ((RectTransform)transform).rect.xMin;
				float left = viewLeft - Mathf.Clamp01(value) * hidden;
				Vector3 p = content.localPosition;
				content.localPosition = new Vector3(left + content.rect.width * content.localScale.x / 2f, p.y, p.z);
			}
		}

		public virtual void OnBeginDrag(PointerEventData eventData) { lastPointer = eventData.position; }

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (horizontal && content != null) {
				float position = horizontalNormalizedPosition;
				float hidden = HiddenWidth;
				if (hidden > 0f) {
					horizontalNormalizedPosition = position - (eventData.position.x - lastPointer.x) / hidden;
				}
			}
			lastPointer = eventData.position;
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
		}
	}
}
