using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the example's scenes in-process with its commands, capturing what they print.
/// </summary>
public abstract class SceneTest : GameTest
{
	protected static DataController Dc { get { return DataController.Controller; } }

	/// <summary>A save with the tutorial DONE, made through the game (Quit saves it).</summary>
	protected static void SaveDone(Action<DataController> prepare)
	{
		DataController dc = Start();
		prepare(dc);
		dc.TutState = GlobalVariables.TutorialState.DONE;
		Host.Quit();
	}

	/// <summary>Loads the scene as the start does, then waits 0.2 s for it to settle.</summary>
	protected static string Load(string scene = "Bedroom")
	{
		return Capture(() => {
			Scenes.Register();
			Host.LoadScene(scene);
			Host.RunFrame(Commands.Step);
			Commands.Run("wait 0.2");
		});
	}

	protected static string Run(params string[] lines)
	{
		return Capture(() => Array.ForEach(lines, Commands.Run));
	}

	static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(old);
		}
		return output.ToString();
	}

	protected static GameObject Go(string path) { return GameObject.Find(path); }

	protected static T Get<T>(string path) where T : Component { return Go(path).GetComponent<T>(); }

	protected static string TextOf(string path) { return Get<Text>(path).text; }

	protected static string SpriteOf(string path) { return Get<Image>(path).sprite.name; }

	/// <summary>The names of the object's children, space-separated, in order.</summary>
	protected static string Children(string path)
	{
		return string.Join(" ", Go(path).transform.Cast<Transform>().Select(t => t.name));
	}

	protected JsonElement Saved()
	{
		return JsonDocument.Parse(File.ReadAllText(Path.Combine(dir, "dataFileTemp.es"))).RootElement;
	}

	/// <summary>Polls for up to 5 s: files are written and deleted on background threads.</summary>
	protected static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 250 && !condition(); i++) {
			Thread.Sleep(20);
		}
		Assert.True(condition());
	}
}
