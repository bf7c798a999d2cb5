/*
 * The start: plays the engine's part for the game. It keeps the saved data in data/ under the
 * working folder, or in the folder PERSISTENT_DATA_PATH names, registers the scenes, loads Bedroom
 * or the scene named by the first argument and runs its first frame, then plays one command per
 * line of standard input (see Commands). Quit or the end of the input ends the game: every object
 * is destroyed, so OnDestroy runs and the game saves.
 */
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
		Application.persistentDataPath = Path.GetFullPath(string.IsNullOrEmpty(data) ? "data" : data);
		Scenes.Register();
		Host.LoadScene(args.Length > 0 ? args[0] : "Bedroom");
		Host.RunFrame(Commands.Step);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Commands.Run(line);
			if (line.Split('#')[0].Trim() == "quit") {
				return;
			}
		}
		Host.Quit();
	}
}
