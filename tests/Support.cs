using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host does: the engine stand-in is one static world, so tests run one at
/// a time, each from a fresh world and an empty save in a folder of its own.
/// </summary>
public static class Play
{
	[ModuleInitializer]
	internal static void UseTempSave () {
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
	}

	/// <summary>
	/// A fresh world with an empty save and the game's statics as a new process has them; the caller
	/// seeds PlayerPrefs and GlobalParam, then loads.
	/// </summary>
	public static void Fresh () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// The game's statics (GlobalParam, GetState's lists, ...) start over, as in a new process.
		foreach(Type type in typeof(GlobalParam).Assembly.GetTypes()){
			if(type.TypeInitializer != null && !type.IsGenericTypeDefinition){
				type.TypeInitializer.Invoke(null, null);
			}
		}
		Scenes.Register();
	}

	public static void Load (string scene) {
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// One host command line, as typed.
	/// </summary>
	public static string Run (string line) {
		return Program.Run(line);
	}

	public static T Find<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType<T>();
	}
}
