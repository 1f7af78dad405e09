// Stand-in for Unity's UnityEngine.UI.Button: onClick listeners and Click(), a tap on the button.
// The listeners live in the Button's own fields, so Instantiate copies them and points targets inside the
// copied hierarchy at the copies (as Unity does with inspector-wired OnClick calls).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
			internal ButtonClickedEvent(List<object> targets, List<MethodInfo> methods, List<object> arguments) : base(targets, methods, arguments) { }
		}

		List<object> m_CallTargets = new List<object>();
		List<MethodInfo> m_CallMethods = new List<MethodInfo>();
		List<object> m_CallArguments = new List<object>();

		public ButtonClickedEvent onClick
		{
			get { return new ButtonClickedEvent(m_CallTargets, m_CallMethods, m_CallArguments); }
		}

		// A tap: nothing on a disabled, non-interactable or inactive button (returns false); else onClick.Invoke().
		public bool Click()
		{
			if (!enabled || !interactable || !gameObject.activeInHierarchy) return false;
			onClick.Invoke();
			return true;
		}
	}
}
