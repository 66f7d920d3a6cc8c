// Stand-in for the ProgressBar UI pack's ProgressBarBehaviour: a bar whose shown value moves
// towards a target percentage and is written to an attached text as "NN %".
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ProgressBar
{
    public class ProgressBarBehaviour : MonoBehaviour
    {
        public Text m_AttachedText;
        // Fractions of the bar per second.
        public float ProgressSpeed = 1f;
        public UnityEvent OnCompleteMethods = new UnityEvent();
        private float m_Value;

        // The target, in percent.
        public float Value
        {
            get { return Mathf.Round(m_Value * 100); }
        }

        // The fraction shown now (0 to 1).
        public float TransitoryValue { get; private set; }

        private void Update()
        {
            if (TransitoryValue != m_Value)
            {
                float step = ProgressSpeed * Time.deltaTime;
                TransitoryValue = m_Value > TransitoryValue ? Mathf.Min(TransitoryValue + step, m_Value) : Mathf.Max(TransitoryValue - step, m_Value);
                Show();
            }
        }

        public void SetFillerSizeAsPercentage(float Percent)
        {
            SetFillerSizeAsPercentage(Percent, true);
        }

        // animate false: the bar shows the new value at once.
        public void SetFillerSizeAsPercentage(float Percent, bool animate)
        {
            m_Value = Mathf.Clamp01(Percent / 100);
            if (!animate)
            {
                TransitoryValue = m_Value;
                Show();
            }
        }

        public void OnComplete()
        {
            OnCompleteMethods.Invoke();
        }

        private void Show()
        {
            if (m_AttachedText != null)
            {
                m_AttachedText.text = Mathf.RoundToInt(TransitoryValue * 100) + " %";
            }
        }
    }
}
