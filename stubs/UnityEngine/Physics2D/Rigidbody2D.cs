// Stand-in for Unity's UnityEngine.Rigidbody2D (plain 2D physics, see README.md; integrated by Physics2D.Step).
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		static Rigidbody2D() { Physics2D.Hook(); }

		public Vector2 velocity;
		public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
		public float gravityScale = 1f;
		public RigidbodyConstraints2D constraints = RigidbodyConstraints2D.None;
		public float mass = 1f;

		public bool isKinematic
		{
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		// Force mode: one physics step of the force, dv = F * step / mass (Dynamic bodies only).
		public void AddForce(Vector2 force)
		{
			if (bodyType != RigidbodyType2D.Dynamic) return;
			velocity = velocity + force * (Physics2D.StepTime / mass);
		}

		public void WakeUp() { }

		// True when one of this body's colliders touches a collider that passes the filter.
		public bool IsTouching(ContactFilter2D contactFilter)
		{
			return Physics2D.BodyTouches(this, contactFilter);
		}
	}
}
