// Stand-in for Unity's UnityEngine.UI.Slider: value kept within minValue..maxValue (no drawing).
namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		float m_MinValue = 0f;
		float m_MaxValue = 1f;
		float m_Value = 0f;

		public float minValue
		{
			get { return m_MinValue; }
			set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); }
		}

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

		void Set(float input) { m_Value = Mathf.Clamp(input, m_MinValue, m_MaxValue); }
	}
}
