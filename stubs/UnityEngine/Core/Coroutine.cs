// Stand-in for Unity's YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame and AsyncOperation (run by Engine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_root;
		internal string m_name;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal bool m_endOfFrame;
		internal int m_resumeFrame;
		internal double m_resumeTime;
		internal Coroutine m_waitFor;

		internal Coroutine() { }
	}

	// Waits the given seconds of scaled time.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	// Resumes after LateUpdate of the same frame.
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	// Finished at once (Resources.UnloadUnusedAssets).
	public class AsyncOperation : YieldInstruction
	{
	}
}
