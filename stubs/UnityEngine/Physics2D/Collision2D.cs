// Stand-in for Unity's UnityEngine.Collision2D: what OnCollisionEnter2D/Stay2D/Exit2D receive (the other side).
namespace UnityEngine
{
	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
		public GameObject gameObject { get; internal set; }
		public Transform transform { get; internal set; }
	}
}
