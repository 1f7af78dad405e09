// Stand-in for Unity's UnityEngine.Random: seedable with InitState.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_rng = new System.Random();

		public static void InitState(int seed) { s_rng = new System.Random(seed); }

		// Max exclusive.
		public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }
		// Max inclusive.
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return (float)(s_rng.Next(0, 16777217) / 16777216.0); } }
	}
}
