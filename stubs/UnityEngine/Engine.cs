/*
 * Stand-in for the Unity player loop. It keeps every GameObject, runs the lifecycle of the
 * scripts (Awake and OnEnable when an object appears, Start before the first Update, Update, the
 * tap that Host delivers, the coroutines, LateUpdate, the end-of-frame coroutines, then the
 * objects destroyed during the frame with OnDisable and OnDestroy), loads scenes through the
 * builders that the start registers and copies objects for Instantiate. Lifecycle methods are
 * found by name on private, protected and public methods alike, as Unity does. An exception in a
 * script is printed and kept in Host.Exceptions, and the frame goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly List<Exception> exceptions = new List<Exception>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		internal static string activeScene = string.Empty;
		internal static string sceneToLoad;
		internal static bool building;
		internal static bool inFrame;
		internal static bool endOfFramePhase;
		internal static int frameCount;
		internal static double time;
		static int nextOrder;

		internal static void Register(GameObject go)
		{
			go.order = nextOrder++;
			objects.Add(go);
		}

		// LIFECYCLE

		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			string key = type.FullName + ":" + name + ":" + parameterCount;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) {
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == parameterCount) {
						found = m;
						break;
					}
				}
				if (found != null) {
					break;
				}
			}
			methodCache[key] = found;
			return found;
		}

		internal static void Call(object target, string name, params object[] args)
		{
			MethodInfo method = FindMethod(target.GetType(), name, args.Length);
			if (method == null) {
				return;
			}
			try {
				object result = method.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour) {
					StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
				}
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		internal static void Report(Exception e)
		{
			exceptions.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.rect.children.ToArray()) {
				foreach (GameObject g in Hierarchy(child.gameObject)) {
					yield return g;
				}
			}
		}

		static List<MonoBehaviour> Scripts(GameObject go)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour) {
					scripts.Add((MonoBehaviour)c);
				}
			}
			return scripts;
		}

		static bool Suspended(GameObject go) { return building || go.destroyed; }

		/// <summary>
		/// Wakes a script that has just become active: Awake once, then OnEnable if it is enabled.
		/// </summary>
		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.owner.activeInHierarchy) {
				return;
			}
			if (!mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableCalled && mb.owner.activeInHierarchy && !mb.destroyed) {
				mb.onEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			if (mb.onEnableCalled) {
				mb.onEnableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		internal static void Activate(GameObject root)
		{
			foreach (GameObject go in Hierarchy(root)) {
				foreach (MonoBehaviour mb in Scripts(go)) {
					Wake(mb);
				}
			}
		}

		internal static void OnActiveChanged(GameObject go, bool wasActive)
		{
			bool isActive = go.activeInHierarchy;
			if (Suspended(go) || wasActive == isActive) {
				return;
			}
			foreach (GameObject g in Hierarchy(go)) {
				foreach (MonoBehaviour mb in Scripts(g)) {
					if (isActive) {
						Wake(mb);
					} else {
						Sleep(mb);
					}
				}
			}
		}

		internal static void OnEnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour mb = behaviour as MonoBehaviour;
			if (mb == null || Suspended(mb.owner) || !mb.owner.activeInHierarchy) {
				return;
			}
			if (mb.enabled) {
				Wake(mb);
			} else if (mb.onEnableCalled) {
				mb.onEnableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		internal static Component AddComponent(GameObject go, Type type, bool wake)
		{
			if (wake) {
				foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
					if (FindComponent(go, required.m_Type0) == null) {
						AddComponent(go, required.m_Type0, true);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			if (wake && c is MonoBehaviour && !Suspended(go)) {
				Wake((MonoBehaviour)c);
			}
			return c;
		}

		static Component FindComponent(GameObject go, Type type)
		{
			foreach (Component c in go.components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		// FIND

		internal static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) {
					continue;
				}
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 1; i >= 0; i--) {
					if (t == null || t.gameObject.name != parts[i]) {
						match = false;
						break;
					}
					t = t.parent;
				}
				if (match && (!fromRoot || t == null)) {
					return go;
				}
			}
			return null;
		}

		// DESTROY

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) {
				if (!toDestroy.Contains(go)) {
					toDestroy.Add(go);
				}
			} else if (obj is Component) {
				Component c = (Component)obj;
				if (c is MonoBehaviour) {
					MonoBehaviour mb = (MonoBehaviour)c;
					Sleep(mb);
					if (mb.awoken) {
						Call(mb, "OnDestroy");
					}
				}
				c.owner.components.Remove(c);
				c.destroyed = true;
			} else {
				obj.destroyed = true;
			}
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed) {
				return;
			}
			List<GameObject> all = new List<GameObject>(Hierarchy(go));
			foreach (GameObject g in all) {
				foreach (MonoBehaviour mb in Scripts(g)) {
					Sleep(mb);
				}
			}
			foreach (GameObject g in all) {
				foreach (MonoBehaviour mb in Scripts(g)) {
					if (mb.awoken) {
						Call(mb, "OnDestroy");
					}
				}
			}
			if (go.rect.parentTransform != null) {
				go.rect.parentTransform.children.Remove(go.rect);
			}
			foreach (GameObject g in all) {
				g.destroyed = true;
				foreach (Component c in g.components) {
					c.destroyed = true;
				}
				objects.Remove(g);
			}
		}

		static void ProcessDestroyed()
		{
			while (toDestroy.Count > 0) {
				GameObject go = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(go);
			}
		}

		// SCENES

		internal static void LoadScene(string name)
		{
			if (inFrame) {
				sceneToLoad = name;
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.rect.parentTransform == null && !go.keepOnLoad) {
					DestroyNow(go);
				}
			}
			toDestroy.Clear();
			activeScene = name;
			int firstNew = nextOrder;
			building = true;
			try {
				sceneBuilders[name]();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.order >= firstNew && go.rect.parentTransform == null) {
					Activate(go);
				}
			}
			ProcessDestroyed();
		}

		// INSTANTIATE

		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component ? ((Component)(Object)original).gameObject : original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component) {
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			if (!Suspended(copy) && copy.activeInHierarchy) {
				Activate(copy);
			}
			return (T)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.selfActive = source.selfActive;
			map[source] = copy;
			map[source.rect] = copy.rect;
			if (parent != null) {
				copy.rect.parentTransform = parent;
				parent.children.Add(copy.rect);
			}
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					map[c] = AddComponent(copy, c.GetType(), false);
				}
			}
			foreach (Transform child in source.rect.children) {
				CopyHierarchy(child.gameObject, copy.rect, map);
			}
			return copy;
		}

		/// <summary>
		/// Copies what Unity serializes: public fields and [SerializeField] ones. References to
		/// objects inside the copied hierarchy point at their copies.
		/// </summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) {
						continue;
					}
					object value = f.GetValue(from);
					Object unityObject = value as Object;
					Object mapped;
					if (!ReferenceEquals(unityObject, null) && map.TryGetValue(unityObject, out mapped)) {
						value = mapped;
					} else if (value is UnityEventBase) {
						value = ((UnityEventBase)value).CopyFor(map);
					}
					// Any other value is copied as it stands, so a public list, array or nested
					// serializable object ends up shared by the original and its copy. Unity's
					// Instantiate serializes the fields, so there the copy gets its own.
					f.SetValue(to, value);
				}
			}
		}

		// COROUTINES

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.owner.activeInHierarchy) {
				Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.owner == (object)owner) {
					co.stopped = true;
					coroutines.Remove(co);
				}
			}
		}

		static void Step(Coroutine co)
		{
			while (true) {
				co.Reset();
				bool more;
				try {
					more = co.routine.MoveNext();
				} catch (Exception e) {
					Report(e);
					more = false;
				}
				if (co.stopped) {
					return;
				}
				if (!more) {
					Finish(co);
					return;
				}
				object current = co.routine.Current;
				if (current is IEnumerator) {
					current = StartCoroutine(co.owner, (IEnumerator)current);
				}
				if (current is Coroutine) {
					Coroutine inner = (Coroutine)current;
					if (inner.done) {
						// A coroutine that has already ended lets its caller go on in the next frame.
						co.resumeFrame = frameCount + 1;
						return;
					}
					co.waitingOn = inner;
					inner.waiters.Add(co);
					return;
				}
				co.resumeFrame = frameCount + 1;
				if (current is WaitForSeconds) {
					co.resumeTime = time + ((WaitForSeconds)current).seconds;
				} else if (current is WaitUntil) {
					co.until = ((WaitUntil)current).predicate;
				} else if (current is WaitForEndOfFrame) {
					co.endOfFrame = true;
					co.resumeFrame = endOfFramePhase || !inFrame ? frameCount + 1 : frameCount;
				}
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
			foreach (Coroutine waiter in co.waiters) {
				if (!waiter.stopped && waiter.waitingOn == co) {
					waiter.waitingOn = null;
					Step(waiter);
				}
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done || co.stopped || co.waitingOn != null || co.endOfFrame != endOfFrame || co.resumeFrame > frameCount) {
				return false;
			}
			if (co.until != null) {
				try {
					return co.until();
				} catch (Exception e) {
					Report(e);
					return false;
				}
			}
			return time >= co.resumeTime - 1e-6;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray()) {
				if (Ready(co, endOfFrame)) {
					Step(co);
				}
			}
		}

		// FRAMES

		internal static void RunFrame(float deltaTime)
		{
			inFrame = true;
			frameCount++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Input.BeginFrame();
			try {
				RunStarts();
				// Physics is stepped once per frame by that frame's deltaTime, and no script's
				// FixedUpdate is ever called. Unity instead runs physics and FixedUpdate on a
				// fixed timestep, zero or more times a frame.
				Rigidbody2D.StepAll(deltaTime);
				ForEachStarted("Update");
				Host.DeliverTap();
				ResumeCoroutines(false);
				ForEachStarted("LateUpdate");
				endOfFramePhase = true;
				ResumeCoroutines(true);
				endOfFramePhase = false;
				ProcessDestroyed();
			} finally {
				inFrame = false;
				endOfFramePhase = false;
				Input.EndFrame();
			}
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadScene(name);
			}
		}

		static void RunStarts()
		{
			bool any = true;
			while (any) {
				any = false;
				foreach (GameObject go in objects.ToArray()) {
					foreach (MonoBehaviour mb in Scripts(go)) {
						if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled) {
							mb.started = true;
							any = true;
							Call(mb, "Start");
						}
					}
				}
			}
		}

		static void ForEachStarted(string method)
		{
			foreach (GameObject go in objects.ToArray()) {
				foreach (MonoBehaviour mb in Scripts(go)) {
					if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) {
						Call(mb, method);
					}
				}
			}
		}

		internal static void SendToAll(string method, params object[] args)
		{
			foreach (GameObject go in objects.ToArray()) {
				foreach (MonoBehaviour mb in Scripts(go)) {
					if (mb.awoken && !mb.destroyed && go.activeInHierarchy) {
						Call(mb, method, args);
					}
				}
			}
		}
	}
}
