using UnityEngine;

/// <summary>
/// The scene builders by name, as Application.LoadLevel names them.
/// </summary>
public static class Scenes
{
	public const string First = "Event";

	public static void Register () {
		Engine.Scenes["Event"] = EventScene.Build;
	}
}
