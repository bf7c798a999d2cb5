/*
 * The start's commands: one typed line at a time, echoed, then played on the stand-in engine as a
 * player and a device would: a tap on an object or a release at a point, waiting, a drag, a pinch,
 * pausing and resuming the app, a look at the screen, an animator's run of states, and quitting.
 * Frames run at a fixed step of 1/60 s of game time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public const float Step = 1f / 60f;

	public static void Run(string line)
	{
		string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		Console.WriteLine("> " + string.Join(" ", words));
		try {
			switch (words[0]) {
			case "click": Click(words[1]); break;
			case "tap": Tap(words.Length > 2 ? new Vector2(Number(words[1]), Number(words[2])) : new Vector2(Screen.width / 2f, Screen.height / 2f)); break;
			case "wait": Frames((int)Math.Round(Number(words[1]) / Step)); break;
			case "drag": Drag(words[1], new Vector2(Number(words[2]), Number(words[3]))); break;
			case "pinch": Pinch(Number(words[1])); break;
			case "pause": Host.Pause(true); break;
			case "resume": Host.Pause(false); Frames(1); break;
			case "show": Show(words.Length > 1 ? words[1] : null); break;
			case "animate": Animate(words[1], words.Length > 2 ? (int)Number(words[2]) : 10); break;
			case "quit": Host.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine("usage: click PATH | tap [X Y] | wait SECONDS | drag PATH X Y | pinch PIXELS | pause | resume | show [PATH] | animate CLASS [STEPS] | quit");
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			Host.RunFrame(Step);
		}
	}

	static void Click(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) {
			Console.WriteLine("no object " + path);
		} else if (!Host.Tap(go)) {
			Console.WriteLine("nothing reacted at " + path);
		}
		Frames(1);
	}

	static void Tap(Vector2 point)
	{
		Host.Release(point);
		Frames(1);
	}

	static void Drag(string path, Vector2 to)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) {
			Console.WriteLine("no object " + path);
			return;
		}
		Host.BeginDrag(go, Host.CentreOf(go));
		Frames(1);
		Host.DragTo(go, to);
		Frames(1);
		Console.WriteLine(path + " at " + Format(go.transform.position));
		Host.EndDrag(go, to);
		Frames(1);
		Console.WriteLine(path + " dropped, at " + Format(go.transform.position));
	}

	/// <summary>
	/// Two touches on a line through the screen's centre, whose distance changes by pixels.
	/// </summary>
	static void Pinch(float pixels)
	{
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 half = new Vector2((400f + Math.Abs(pixels) + pixels) / 2f, 0f);
		Vector2 move = new Vector2(pixels / 2f, 0f);
		Host.SetTouches(new Touch { position = centre - half, deltaPosition = move * -1f }, new Touch { position = centre + half, deltaPosition = move });
		Frames(1);
	}

	static void Show(string path)
	{
		GameObject top = path == null ? null : GameObject.Find(path);
		if (path != null && top == null) {
			Console.WriteLine("no object " + path);
			return;
		}
		foreach (GameObject go in Host.ActiveObjects()) {
			if (top != null && !Below(go.transform, top.transform)) {
				continue;
			}
			StringBuilder line = new StringBuilder(Host.PathOf(go));
			Text text = go.GetComponent<Text>();
			if (text != null) {
				line.Append(" text=\"" + text.text + "\"");
			}
			Image image = go.GetComponent<Image>();
			Sprite sprite = image != null && image.enabled ? image.overrideSprite : null;
			if (sprite != null) {
				// A sprite made from a photo has no name: its size stands for it.
				line.Append(" sprite=" + (sprite.name != string.Empty ? sprite.name : sprite.rect.width + "x" + sprite.rect.height));
			}
			if (image != null && image.fillAmount < 1f) {
				line.Append(" fill=" + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture));
			}
			Animator animator = go.GetComponent<Animator>();
			if (animator != null && animator.runtimeAnimatorController != null) {
				line.Append(" controller=" + animator.runtimeAnimatorController.name);
			}
			Console.WriteLine(line + " scale=" + Format(go.transform.localScale));
		}
	}

	static bool Below(Transform t, Transform top)
	{
		for (; t != null; t = t.parent) {
			if (t == top) {
				return true;
			}
		}
		return false;
	}

	static string Format(Vector3 v)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z);
	}

	/// <summary>
	/// Plays the states of an Animator whose every state carries the behaviour class, one instance
	/// per value of its AState: enters the first, then each one that nextAnimation names.
	/// </summary>
	static void Animate(string className, int steps)
	{
		Type type = typeof(DataController).Assembly.GetType(className);
		Type states = type == null ? null : type.GetNestedType("AState");
		FieldInfo field = type == null ? null : type.GetField("state");
		if (states == null || field == null || !type.IsSubclassOf(typeof(StateMachineBehaviour))) {
			Console.WriteLine("no animator behaviour " + className);
			return;
		}
		Dictionary<int, StateMachineBehaviour> behaviours = new Dictionary<int, StateMachineBehaviour>();
		foreach (object value in Enum.GetValues(states)) {
			StateMachineBehaviour behaviour = (StateMachineBehaviour)Activator.CreateInstance(type);
			field.SetValue(behaviour, value);
			behaviours[Convert.ToInt32(value)] = behaviour;
		}
		GameObject go = new GameObject(className);
		Animator animator = go.AddComponent<Animator>();
		int state = Convert.ToInt32(Enum.GetValues(states).GetValue(0));
		for (int i = 0; i < steps; i++) {
			StateMachineBehaviour behaviour;
			if (!behaviours.TryGetValue(state, out behaviour)) {
				Console.WriteLine("nextAnimation " + state + " names no state");
				break;
			}
			Console.WriteLine(Enum.GetName(states, state));
			behaviour.OnStateEnter(animator, new AnimatorStateInfo(), 0);
			state = animator.GetInteger("nextAnimation");
		}
		UnityEngine.Object.Destroy(go);
	}
}
