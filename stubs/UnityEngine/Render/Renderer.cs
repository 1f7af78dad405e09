// Stand-in for Unity's UnityEngine.Renderer: draws nothing; keeps enabled, sorting order and its material.
// Its bounds (1x1 at the object, scaled) drive OnBecameInvisible in Physics2D.Step.
namespace UnityEngine
{
	public class Renderer : Component
	{
		static Renderer() { Physics2D.Hook(); }

		public bool enabled = true;
		public int sortingOrder;
		public Material sharedMaterial = new Material();

		public virtual Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), 0f));
			}
		}
	}
}
