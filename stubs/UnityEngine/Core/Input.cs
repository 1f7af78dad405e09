// Stand-in for Unity's UnityEngine.Input: a tap (Engine.Click) or key (Engine.Key) counts during the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static bool s_clickPending, s_click;
		static readonly HashSet<KeyCode> s_keysPending = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();


		/// <summary>
		/// Here held and pressed are the same one-frame tap, and only button 0 ever reports; Unity
		/// keeps GetMouseButton true while held.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && s_click; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_click; }
		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }

		internal static void PressMouse() { s_clickPending = true; }
		internal static void PressKey(KeyCode k) { s_keysPending.Add(k); }

		internal static void Latch()
		{
			s_click = s_clickPending;
			s_clickPending = false;
			s_keys.Clear();
			s_keys.UnionWith(s_keysPending);
			s_keysPending.Clear();
		}

		internal static void Clear()
		{
			s_click = s_clickPending = false;
			s_keys.Clear();
			s_keysPending.Clear();
		}
	}
}
