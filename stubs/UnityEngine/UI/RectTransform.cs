// Stand-in for Unity's UnityEngine.RectTransform: a Transform with a UI position and size (no anchors or layout).
// anchoredPosition is the localPosition's x/y (anchors taken at the parent's pivot); sizeDelta is only stored.
// A GameObject gets one with AddComponent<RectTransform>(), which replaces its plain Transform.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		Vector2 m_SizeDelta;

		protected RectTransform() { }

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}
	}
}
