// Stand-in for Unity's UnityEngine.Time: fixed 60 frames a second; scaled time follows timeScale.
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_time;
		static float s_timeScale = 1f;

		public static float timeScale
		{
			get { return s_timeScale; }
			set { s_timeScale = value < 0f ? 0f : value; }
		}
		public static float deltaTime { get; private set; } = Engine.FrameTime;
		public static float time { get { return (float)s_time; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			// Fixed frame time scaled by timeScale; Unity measures real frame durations.
			deltaTime = Engine.FrameTime * s_timeScale;
			s_time += deltaTime;
		}

		internal static void ResetClock()
		{
			s_time = 0;
			s_timeScale = 1f;
			deltaTime = Engine.FrameTime;
			frameCount = 0;
		}
	}
}
