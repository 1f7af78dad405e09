// Stand-in for Unity's YieldInstruction, Coroutine, WaitForSeconds and AsyncOperation (run by Engine).
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_name;
		internal bool m_done;
		internal int m_resumeFrame;
		internal double m_resumeTime;

		internal Coroutine() { }
	}

	// Waits the given seconds of scaled time.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	// Finished at once (Resources.UnloadUnusedAssets).
	public class AsyncOperation : YieldInstruction
	{
	}
}
