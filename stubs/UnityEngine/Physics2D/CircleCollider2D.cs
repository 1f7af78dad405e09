// Stand-in for Unity's UnityEngine.CircleCollider2D (the box around the circle, radius x the larger scale).
namespace UnityEngine
{
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 WorldSize(Vector2 absScale)
		{
			float d = radius * 2 * System.Math.Max(absScale.x, absScale.y);
			return new Vector2(d, d);
		}
	}
}
