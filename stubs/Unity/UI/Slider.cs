// Stand-in for UnityEngine.UI.Slider: a value between 0 and 1 (a progress bar here).
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp01(value); }
        }
    }
}
