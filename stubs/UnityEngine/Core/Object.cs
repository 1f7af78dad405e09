// Stand-in for Unity's UnityEngine.Object: name, Instantiate, Destroy, DontDestroyOnLoad, Find*, == null after Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		/// <summary>
		/// Reading or setting the name of a destroyed object works here; Unity throws
		/// MissingReferenceException.
		/// </summary>
		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		// A destroyed object (or a missing one) compares equal to null, as in Unity.
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- Instantiate ----
		public static Object Instantiate(Object original) { return Engine.Clone(original, null, false, false, default(Vector3), default(Quaternion)); }
		public static Object Instantiate(Object original, Transform parent) { return Engine.Clone(original, parent, false, false, default(Vector3), default(Quaternion)); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Engine.Clone(original, parent, instantiateInWorldSpace, false, default(Vector3), default(Quaternion)); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, null, true, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Engine.Clone(original, parent, true, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		// ---- Destroy ----
		public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }
		public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

		// ---- Find ----
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Object o in Engine.LiveObjectsOfType(typeof(T))) return (T)o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Engine.LiveObjectsOfType(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.LiveObjectsOfType(type)) return o;
			return null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			return new List<Object>(Engine.LiveObjectsOfType(type)).ToArray();
		}
	}

}
