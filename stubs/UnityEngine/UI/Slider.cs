// Stand-in for Unity's UnityEngine.UI.Slider: value kept within 0..maxValue (no drawing).
namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		float m_MaxValue = 1f;
		float m_Value = 0f;

		public float maxValue
		{
			get { return m_MaxValue; }
			set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); }
		}

		public virtual float value
		{
			get { return m_Value; }
			set { Set(value); }
		}

		void Set(float input) { m_Value = Mathf.Clamp(input, 0f, m_MaxValue); }
	}
}
