// Stand-in for Unity's UnityEngine.Screen: a fixed 1280x720 screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
	}
}
