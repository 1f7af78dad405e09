// Stand-in for Unity's UnityEngine.UI.ScrollRect: the scrolled content's RectTransform (no dragging).
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		RectTransform m_Content;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}
	}
}
