// Stand-in for Unity's UnityEngine.PolygonCollider2D (the box around its points; 1x1 when it has none).
namespace UnityEngine
{
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points;

		void PointBox(out Vector2 min, out Vector2 max)
		{
			min = new Vector2(-0.5f, -0.5f);
			max = new Vector2(0.5f, 0.5f);
			if (points == null || points.Length == 0) return;
			min = points[0];
			max = points[0];
			foreach (Vector2 p in points)
			{
				min = new Vector2(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y));
				max = new Vector2(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y));
			}
		}

		internal override Vector2 LocalCenter
		{
			get
			{
				Vector2 min, max;
				PointBox(out min, out max);
				return new Vector2(offset.x + (min.x + max.x) / 2, offset.y + (min.y + max.y) / 2);
			}
		}

		internal override Vector2 WorldSize(Vector2 absScale)
		{
			Vector2 min, max;
			PointBox(out min, out max);
			return new Vector2((max.x - min.x) * absScale.x, (max.y - min.y) * absScale.y);
		}
	}
}
