using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins from an empty scene and an empty prefs file, and reads what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly string prefsPath = Path.GetTempFileName();
	private readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsPath);
		Console.SetOut(output);
		Engine.Reset();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsPath);
	}

	/// <summary>Starts the game as the start does, with these key=value lines as the saved prefs.</summary>
	protected MainManager Launch(params string[] prefs)
	{
		File.WriteAllLines(prefsPath, prefs);
		Engine.Reset();
		return new GameObject("Container").AddComponent<MainManager>();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>The object at this path under Container.</summary>
	protected static GameObject Find(string path)
	{
		return GameObject.Find("Container").transform.FindChild(path).gameObject;
	}

	protected static T Get<T>(string path) where T : Component
	{
		return Find(path).GetComponent<T>();
	}

	/// <summary>The value saved in the prefs file, "" when none.</summary>
	protected string Saved(string key)
	{
		foreach (string line in File.ReadAllLines(prefsPath))
		{
			if (line.StartsWith(key + "="))
			{
				return line.Substring(key.Length + 1);
			}
		}
		return "";
	}
}
