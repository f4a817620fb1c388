using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each test plays in a new scene from the start, with its own saved
/// preferences file, as a player would through Host.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
	}

	/// <summary>Saves progress as an earlier run would have, then starts the game.</summary>
	protected void StartWithProgress(int unlockedLevels)
	{
		File.WriteAllText(prefsFile, "unlockedlevels=" + unlockedLevels);
		Host.Start();
	}

	protected static bool Printed(string line) => Engine.Lines.Contains(line);

	protected static int Count(string line) => Engine.Lines.Count(l => l == line);

	protected static GameObject Find(string name) => Host.Find(name);

	protected static void Click(string name) => Assert.True(Host.Click(name), "click " + name);

	protected static void NoErrors() => Assert.True(Engine.Errors == 0, string.Join("\n", Engine.Lines.Where(l => l.StartsWith("Error"))));

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefsFile);
	}
}
