// Stand-in for the Unity engine: a UI slider from 0 to 1.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float m_Value;

        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, 0f, 1f); } }
    }
}
