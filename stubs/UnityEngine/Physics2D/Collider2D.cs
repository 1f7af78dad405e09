// Stand-in for Unity's UnityEngine.Collider2D: an axis-aligned box in world space (see README.md, Physics2D.Step).
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		static Collider2D() { Physics2D.Hook(); }

		public bool isTrigger;
		public Vector2 offset;

		// Counts OnDisable calls, so a collider switched off and on between two steps still gives Exit then Enter.
		internal int offCount;

		protected void OnDisable() { offCount++; }

		public Rigidbody2D attachedRigidbody
		{
			get { return GetComponentInParent<Rigidbody2D>(); }
		}

		public Bounds bounds
		{
			get
			{
				Vector2 min, max;
				GetBox(out min, out max);
				return new Bounds(new Vector3((min.x + max.x) / 2, (min.y + max.y) / 2, transform.position.z),
					new Vector3(max.x - min.x, max.y - min.y, 0f));
			}
		}

		// Local centre (before scale) and size in the collider's own units.
		internal virtual Vector2 LocalCenter { get { return offset; } }
		internal virtual Vector2 WorldSize(Vector2 absScale) { return absScale; }

		internal void GetBox(out Vector2 min, out Vector2 max)
		{
			Transform t = transform;
			Vector3 p = t.position;
			Vector3 s = t.lossyScale;
			Vector2 c = LocalCenter;
			float cx = p.x + c.x * s.x;
			float cy = p.y + c.y * s.y;
			Vector2 size = WorldSize(new Vector2(System.Math.Abs(s.x), System.Math.Abs(s.y)));
			min = new Vector2(cx - size.x / 2, cy - size.y / 2);
			max = new Vector2(cx + size.x / 2, cy + size.y / 2);
		}
	}
}
