// Stand-in for Unity's UnityEngine.Application: loaded scene name, scene loads, language, paths, URL and screenshot.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// LANG starting with "ja" gives Japanese, anything else English.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ja", StringComparison.OrdinalIgnoreCase) ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		// GAME_DATA_DIR if set, else $HOME/.local/share/game-save; created if missing.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".local", "share", "game-save");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static string dataPath { get { return persistentDataPath; } }

		// Loads at the end of the frame; the code after the call keeps running.
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		// Writes a blank 1x1 PNG at the path.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23,
		ChineseSimplified = 40,
		ChineseTraditional = 41
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}
}
