// Stand-in for Unity's UnityEngine.UI.Graphic: a UI element's color (no drawing).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}
}
