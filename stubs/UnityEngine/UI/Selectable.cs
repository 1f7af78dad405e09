// Stand-in for Unity's UnityEngine.UI.Selectable: the base of Button and Slider; interactable flag.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}
	}
}
