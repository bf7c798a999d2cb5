/*
 * Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
 * Transform and RectTransform. A destroyed object compares equal to null and converts to false, as
 * in Unity. Every GameObject's transform is a RectTransform laid out in screen pixels: a root's
 * parent rect is the screen, and each child is placed by its anchors, anchoredPosition and
 * sizeDelta inside its parent's rect, with the pivot at the centre. The lifecycle and coroutines
 * are run by Engine (Engine.cs).
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The attributes only mark fields and classes; the object types keep their state in internal
	/// fields and pass lifecycle changes to Engine through calls such as Register, OnActiveChanged
	/// and OnEnabledChanged.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = string.Empty;

		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.name : objectName; }
			set
			{
				if (this is Component) {
					((Component)this).gameObject.name = value;
				} else {
					objectName = value;
				}
			}
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x);
			bool yNull = IsNull(y);
			if (xNull || yNull) {
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		/// <summary>
		/// Reference identity only, so a destroyed object's Equals(null) is false, unlike Unity,
		/// where it is true.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Only the name, where Unity also appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		/// <summary>
		/// This marks the root of whatever object is given, where Unity only keeps an object that
		/// is itself a root and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) {
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value) {
					m_Enabled = value;
					Engine.OnEnabledChanged(this);
				}
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool onEnableCalled;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo method = Engine.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal RectTransform rect;
		[NonSerialized] internal bool selfActive = true;
		[NonSerialized] internal bool keepOnLoad;
		[NonSerialized] internal bool isTemplate;
		[NonSerialized] internal int order;

		public GameObject(string name)
		{
			this.name = name;
			rect = new RectTransform();
			rect.owner = this;
			components.Add(rect);
			Engine.Register(this);
		}

		public GameObject() : this("New Game Object")
		{
		}

		public Transform transform { get { return rect; } }

		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !selfActive) {
					return false;
				}
				Transform parent = rect.parent;
				return parent == null ? !isTemplate : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) {
				return;
			}
			bool wasActive = activeInHierarchy;
			selfActive = value;
			Engine.OnActiveChanged(this, wasActive);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		/// <summary>
		/// This searches inactive children and the object itself whatever their state, where
		/// Unity's overload without includeInactive returns only components on active objects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) {
				return found;
			}
			foreach (Transform child in rect) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type, true); }

		/// <summary>
		/// Active objects only, by name or by a path such as "Inventory/DescriptionBox", whose last
		/// names must be the object's and its parents'; a leading '/' asks for a root.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		[SerializeField] internal Vector3 scale = Vector3.one;
		[SerializeField] internal Vector3 eulerAngles = Vector3.zero;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public virtual Vector3 localPosition { get; set; }

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) {
					return scale;
				}
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null) {
					return localPosition;
				}
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				Vector3 l = localPosition;
				return new Vector3(p.x + s.x * l.x, p.y + s.y * l.y, p.z + s.z * l.z);
			}
			set
			{
				if (parentTransform == null) {
					localPosition = value;
					return;
				}
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
			}
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

		/// <summary>
		/// Only the world position is kept, not the scale, which Unity also adjusts when
		/// worldPositionStays is true.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
			if (worldPositionStays) {
				position = world;
			}
			Engine.OnActiveChanged(gameObject, wasActive);
		}

		public void DetachChildren()
		{
			foreach (Transform child in this) {
				child.SetParent(null, true);
			}
		}

		/// <summary>
		/// A name or a path of names below this transform; inactive children are found too.
		/// </summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform child in current.children) {
					if (child.gameObject.name == part) {
						next = child;
						break;
					}
				}
				if (next == null) {
					return null;
				}
				current = next;
			}
			return current;
		}

		/// <summary>
		/// The angles are only added up and stored; nothing here uses them for the position or the
		/// corners, where Unity rotates the transform.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		[SerializeField] Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		[SerializeField] Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		[SerializeField] Vector2 m_AnchoredPosition = Vector2.zero;
		[SerializeField] Vector2 m_SizeDelta = new Vector2(100f, 100f);
		[SerializeField] float m_Z;

		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
		public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

		/// <summary>
		/// The parent's rect in the parent's own space; for a root it is the screen, in pixels.
		/// </summary>
		Rect ParentRect
		{
			get
			{
				RectTransform p = parentTransform as RectTransform;
				return p == null ? new Rect(0f, 0f, Screen.width, Screen.height) : p.rect;
			}
		}

		Vector2 AnchorReference
		{
			get
			{
				Rect p = ParentRect;
				return new Vector2(p.x + p.width * (m_AnchorMin.x + m_AnchorMax.x) / 2f,
					p.y + p.height * (m_AnchorMin.y + m_AnchorMax.y) / 2f);
			}
		}

		public override Vector3 localPosition
		{
			get
			{
				Vector2 a = AnchorReference;
				return new Vector3(a.x + m_AnchoredPosition.x, a.y + m_AnchoredPosition.y, m_Z);
			}
			set
			{
				Vector2 a = AnchorReference;
				m_AnchoredPosition = new Vector2(value.x - a.x, value.y - a.y);
				m_Z = value.z;
			}
		}

		public Rect rect
		{
			get
			{
				Rect p = ParentRect;
				float width = m_SizeDelta.x + p.width * (m_AnchorMax.x - m_AnchorMin.x);
				float height = m_SizeDelta.y + p.height * (m_AnchorMax.y - m_AnchorMin.y);
				return new Rect(-width / 2f, -height / 2f, width, height);
			}
		}

		/// <summary>
		/// Bottom-left, top-left, top-right, bottom-right, in world space.
		/// </summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			Vector3 p = position;
			Vector3 s = lossyScale;
			fourCornersArray[0] = new Vector3(p.x + s.x * r.xMin, p.y + s.y * r.yMin, p.z);
			fourCornersArray[1] = new Vector3(p.x + s.x * r.xMin, p.y + s.y * r.yMax, p.z);
			fourCornersArray[2] = new Vector3(p.x + s.x * r.xMax, p.y + s.y * r.yMax, p.z);
			fourCornersArray[3] = new Vector3(p.x + s.x * r.xMax, p.y + s.y * r.yMin, p.z);
		}
	}

	public static class RectTransformUtility
	{
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
		{
			Vector3[] corners = new Vector3[4];
			rect.GetWorldCorners(corners);
			float xMin = Math.Min(corners[0].x, corners[2].x);
			float xMax = Math.Max(corners[0].x, corners[2].x);
			float yMin = Math.Min(corners[0].y, corners[2].y);
			float yMax = Math.Max(corners[0].y, corners[2].y);
			return screenPoint.x >= xMin && screenPoint.x <= xMax && screenPoint.y >= yMin && screenPoint.y <= yMax;
		}

		/// <summary>
		/// The camera is ignored, since the corners here are already in screen pixels.
		/// </summary>
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			return RectangleContainsScreenPoint(rect, screenPoint);
		}
	}
}
