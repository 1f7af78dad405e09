// Stand-in for Unity's UnityEngine.ContactFilter2D (layer mask and triggers only; used by Rigidbody2D.IsTouching).
namespace UnityEngine
{
	public struct ContactFilter2D
	{
		public bool useTriggers;
		public bool useLayerMask;
		public LayerMask layerMask;

		public void SetLayerMask(LayerMask layerMask)
		{
			this.layerMask = layerMask;
			useLayerMask = true;
		}
	}
}
