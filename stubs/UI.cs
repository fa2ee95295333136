// Stand-in for Unity's UI components (UnityEngine.UI): the values they hold, drawn by nothing.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1f;
        [SerializeField] float m_Value;
        public float value { get => m_Value; set => m_Value = Math.Clamp(value, minValue, maxValue); }
    }
}
