// Stand-in for Unity's UnityEngine.Transform: the hierarchy and local/world position, rotation, scale.
// World = parent.position + parent.rotation * (parent.localScale * local), applied up the chain.
// RectTransform (UI) derives from it; AddComponent of a Transform subclass replaces the plain Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		protected Transform() { }

		// ---- local ----
		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}
		public Quaternion localRotation
		{
			get { return m_localRotation; }
			set { m_localRotation = value; }
		}
		public Vector3 localScale
		{
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		// ---- world ----
		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		/// <summary>
		/// A component-wise product of local scales up the chain that ignores rotation; Unity's
		/// lossyScale can differ from this when a parent is both rotated and non-uniformly scaled.
		/// </summary>
		public Vector3 lossyScale
		{
			get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent;
			if (Plain) inParent = new Vector3(m_localPosition.x + p.x, m_localPosition.y + p.y, m_localPosition.z + p.z);
			else inParent = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, p);
			return m_parent == null ? inParent : m_parent.TransformPoint(inParent);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			if (Plain) return new Vector3(inParent.x - m_localPosition.x, inParent.y - m_localPosition.y, inParent.z - m_localPosition.z);
			Vector3 v = Quaternion.Inverse(m_localRotation) * (inParent - m_localPosition);
			return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
		}
		// No rotation and unit scale: the common case, done without quaternion math.
		bool Plain
		{
			get
			{
				return m_localRotation.x == 0f && m_localRotation.y == 0f && m_localRotation.z == 0f
					&& m_localScale.x == 1f && m_localScale.y == 1f && m_localScale.z == 1f;
			}
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }


		// ---- hierarchy ----
		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_parent)) return;
			for (Transform t = p; t != null; t = t.m_parent) if (t == this) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			if (m_parent != null) m_parent.m_children.Remove(this);
			m_parent = p;
			if (p != null) p.m_children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.Reparented(m_gameObject);
		}

		public Transform root
		{
			get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; }
		}
		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }
		public Transform Find(string n)
		{
			int slash = n.IndexOf('/');
			string first = slash < 0 ? n : n.Substring(0, slash);
			foreach (Transform c in m_children)
			{
				if (c.m_gameObject.name != first) continue;
				if (slash < 0) return c;
				Transform r = c.Find(n.Substring(slash + 1));
				if (r != null) return r;
			}
			return null;
		}
		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }
	}
}
