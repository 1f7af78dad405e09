// Stand-in for Unity's UnityEngine.BoxCollider2D (size x scale, see Collider2D).
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2 WorldSize(Vector2 absScale) { return new Vector2(size.x * absScale.x, size.y * absScale.y); }
	}
}
