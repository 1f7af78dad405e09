// Stand-in for Unity's UnityEngine.CapsuleCollider2D (its size box x scale, see Collider2D).
namespace UnityEngine
{
	public class CapsuleCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2 WorldSize(Vector2 absScale) { return new Vector2(size.x * absScale.x, size.y * absScale.y); }
	}
}
