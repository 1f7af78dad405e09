using UnityEngine;

/// <summary>
/// The scene builders by name, as Application.LoadLevel names them.
/// </summary>
public static class Scenes
{
	public const string First = "Home";

	public static void Register () {
		Engine.Scenes["Event"] = EventScene.Build;
		Engine.Scenes["Home"] = HomeScene.Build;
		Engine.Scenes["Main"] = MainScene.Build;
	}
}
