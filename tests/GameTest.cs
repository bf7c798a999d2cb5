using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine and DataController.Controller are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh save folder, a seeded Util.rand and no earlier exceptions; at the end
/// Host.Quit destroys every object (DataController saves then if the tutorial is DONE).
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Application.persistentDataPath = dir;
		Util.rand = new System.Random(7);
		Host.Exceptions.Clear();
	}

	/// <summary>A new DataController: Awake loads the save in the folder, or starts a new game.</summary>
	protected static DataController Start()
	{
		return new GameObject("DataController").AddComponent<DataController>();
	}

	/// <summary>Draws the given value from every NextDouble, and the rest as Random(7).</summary>
	protected class FixedDouble : System.Random
	{
		readonly double value;

		public FixedDouble(double value) : base(7) { this.value = value; }

		public override double NextDouble() { return value; }
	}

	public void Dispose()
	{
		Host.Quit();
		if (Directory.Exists(dir)) {
			Directory.Delete(dir, true);
		}
	}
}
