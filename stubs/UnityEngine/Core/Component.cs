// Stand-in for Unity's UnityEngine.Component: a part of a GameObject; lookups, tags and SendMessage.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		// Engine state (not copied by Instantiate: the copy walks fields of subclasses only).
		internal GameObject m_gameObject;
		internal long m_seq;
		internal bool m_awoken;
		internal bool m_onEnabled;
		internal bool m_started;
		internal Engine.TypeInfo m_info;

		/// <summary>
		/// The owning object comes from Engine.s_attachTo, which Engine.Create sets while it
		/// constructs the component; in Unity a component made with new is attached to no object.
		/// </summary>
		public Component() { m_gameObject = Engine.s_attachTo; }

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject != null ? m_gameObject.transform : null; } }
		public string tag
		{
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}
		public override string name
		{
			get { return m_gameObject != null ? m_gameObject.name : base.name; }
			set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
		}

		// Behaviours answer their enabled flag; other components are always on.
		internal virtual bool LifecycleEnabled { get { return true; } }

		public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
