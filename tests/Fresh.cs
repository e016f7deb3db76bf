using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new start for each test: an empty scene and PlayerPrefs, an empty save folder, the
/// default profiles.</summary>
public static class Fresh
{
	public static void Start()
	{
		EngineHost.Restart();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		DataManager.LoadProfile();
	}

	/// <summary>What the action prints.</summary>
	public static string Output(Action action)
	{
		TextWriter original = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return output.ToString();
	}
}
