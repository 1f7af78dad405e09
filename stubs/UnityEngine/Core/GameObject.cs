// Stand-in for Unity's UnityEngine.GameObject: name, tag, layer, active state, components, Find*WithTag, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_prefab;     // out of the scene: no lifecycle, not found (Engine.Register / MakePrefab)
		internal bool m_keepOnLoad; // DontDestroyOnLoad (set on roots)
		internal long m_seq;
		string m_tag = "Untagged";

		/// <summary>
		/// Any int is stored here; Unity accepts only layers 0 to 31 and reports an error for any
		/// other value.
		/// </summary>
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Engine.AddObject(this);
			Engine.AttachComponent(this, typeof(Transform));
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// Any string is accepted as a tag here, and null becomes Untagged; CompareTag just returns
		/// false for an unknown tag. Unity rejects setting a tag that is not defined in the
		/// project's tag list, and CompareTag reports an error for one.
		/// </summary>
		public string tag
		{
			get { return m_tag; }
			set { m_tag = value ?? "Untagged"; }
		}
		public bool CompareTag(string tag) { return m_tag == tag; }

		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}
		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.Refresh(this);
		}
		// The old Unity property: get = activeSelf, set = SetActive.
		public bool active
		{
			get { return m_activeSelf; }
			set { SetActive(value); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			Component c = Engine.AttachComponent(this, componentType);
			Engine.RefreshComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components) if (c is T t) list.Add(t);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list, true);
			return list.Count > 0 ? list[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list, false);
			return list.ToArray();
		}
		// Self first, then children depth-first; inactive objects only with includeInactive.
		static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool firstOnly)
		{
			if (!includeInactive && !go.activeInHierarchy) return false;
			foreach (Component c in go.m_components)
				if (c is T t) { list.Add(t); if (firstOnly) return true; }
			foreach (Transform child in go.m_transform.m_children.ToArray())
				if (Collect(child.m_gameObject, includeInactive, list, firstOnly)) return true;
			return false;
		}
		/// <summary>
		/// This walk takes components from inactive objects as well; Unity's GetComponentInParent
		/// skips inactive objects unless asked to include them.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				T c = t.m_gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, true, options); }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (name.IndexOf('/') < 0) { if (go.name == name) return go; }
				else if (go.m_transform.m_parent == null)
				{
					string n = name.TrimStart('/');
					int i = n.IndexOf('/');
					if (go.name != n.Substring(0, i)) continue;
					Transform t = go.m_transform.Find(n.Substring(i + 1));
					if (t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
				}
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects()) if (go.m_tag == tag) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects()) if (go.m_tag == tag) list.Add(go);
			return list.ToArray();
		}
	}
}
