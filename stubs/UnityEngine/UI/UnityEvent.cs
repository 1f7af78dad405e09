// Stand-in for Unity's UnityEngine.Events.UnityAction / UnityEvent: listeners called by Invoke.
// Each listener is kept as target + method (+ the argument of a call set in the scene), so that an owner (Button)
// can hold them in its own fields and Instantiate points targets inside the copied hierarchy at the copies, as Unity
// does with inspector-wired calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<object> m_Targets;
		readonly List<MethodInfo> m_Methods;
		readonly List<object> m_Arguments;

		public UnityEvent() : this(new List<object>(), new List<MethodInfo>(), new List<object>()) { }
		protected UnityEvent(List<object> targets, List<MethodInfo> methods, List<object> arguments)
		{
			m_Targets = targets;
			m_Methods = methods;
			m_Arguments = arguments;
		}

		public void AddListener(UnityAction call)
		{
			AddCall(call, null);
		}

		// A call set in the scene: the target's method with the argument (int, float, string or bool) given there.
		public void AddListener<T>(UnityAction<T> call, T argument)
		{
			AddCall(call, argument);
		}

		void AddCall(Delegate call, object argument)
		{
			m_Targets.Add(call.Target);
			m_Methods.Add(call.Method);
			m_Arguments.Add(argument);
		}

		public void Invoke()
		{
			object[] targets = m_Targets.ToArray();
			MethodInfo[] methods = m_Methods.ToArray();
			object[] arguments = m_Arguments.ToArray();
			for (int i = 0; i < methods.Length; i++)
				methods[i].Invoke(targets[i], BindingFlags.DoNotWrapExceptions, null, arguments[i] == null ? null : new[] { arguments[i] }, null);
		}

		// For the host: is a listener this target's method of that name, called with these (typed) arguments (null: any)?
		public bool IsWiredTo(object target, string methodName, string[] args)
		{
			for (int i = 0; i < m_Targets.Count; i++)
				if (ReferenceEquals(m_Targets[i], target) && m_Methods[i].Name == methodName && (args == null || args.Length == (m_Arguments[i] == null ? 0 : 1)
					&& (args.Length == 0 || m_Arguments[i].Equals(Convert.ChangeType(args[0], m_Arguments[i].GetType(), CultureInfo.InvariantCulture)))))
					return true;
			return false;
		}
	}
}
