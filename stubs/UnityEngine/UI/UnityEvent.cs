// Stand-in for Unity's UnityEngine.Events.UnityAction / UnityEvent: listeners called by Invoke.
// Each listener is kept as target + method, so that an owner (Button) can hold them in its own fields and
// Instantiate points targets inside the copied hierarchy at the copies, as Unity does with inspector-wired calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<object> m_Targets;
		readonly List<MethodInfo> m_Methods;

		public UnityEvent() : this(new List<object>(), new List<MethodInfo>()) { }
		protected UnityEvent(List<object> targets, List<MethodInfo> methods)
		{
			m_Targets = targets;
			m_Methods = methods;
		}

		public void AddListener(UnityAction call)
		{
			m_Targets.Add(call.Target);
			m_Methods.Add(call.Method);
		}

		public void Invoke()
		{
			object[] targets = m_Targets.ToArray();
			MethodInfo[] methods = m_Methods.ToArray();
			for (int i = 0; i < methods.Length; i++)
				((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), targets[i], methods[i]))();
		}

		// For the host: is a listener this target's method of that name (a method group, as the inspector wires it)?
		public bool IsWiredTo(object target, string methodName)
		{
			for (int i = 0; i < m_Targets.Count; i++)
				if (ReferenceEquals(m_Targets[i], target) && m_Methods[i].Name == methodName) return true;
			return false;
		}
	}
}
