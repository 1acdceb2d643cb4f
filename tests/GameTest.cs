using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, as they do in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does, with empty prefs and no file, and reads what the
/// engine prints.</summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;

	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Host.Start(null);
		Said();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>The lines printed since the last call.</summary>
	protected string[] Said()
	{
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said.Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Do(line);
		}
	}

	protected static GameObject Get(string name)
	{
		return GameObject.loaded.Single(o => o.name == name);
	}

	/// <summary>From the menu into the level, unlocked, with one frame run.</summary>
	protected void PlayLevel(int level)
	{
		PlayerPrefs.SetInt("Lock" + level, 1);
		Do("tap Play", "tap CarStrip", "tap Button" + level, "frames 1");
		Assert.Equal("loadLevel" + level, Application.loadedLevelName);
		Said();
	}

	protected static string[] Drawn()
	{
		return GUI.drawn.Select(d => d.texture.name).ToArray();
	}
}
