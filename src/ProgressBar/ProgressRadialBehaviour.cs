/*
 * Drives a radial Image fill toward a target value. m_Value is the target in [0, 1] and
 * TransitoryValue is the value shown. Callers set the target in percent through Value,
 * SetFillerSizeAsPercentage, IncrementValue and DecrementValue. Update then moves TransitoryValue
 * toward the target by ProgressSpeed per second, writes it to the image's fillAmount and the
 * optional text, and fires OnCompleteMethods when the display reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using ProgressBar.Utils;

namespace ProgressBar
{
    [RequireComponent(typeof(Image))]
    public class ProgressRadialBehaviour : MonoBehaviour, IIncrementable, IDecrementable
    {
        #region Unity Variables
        private Image m_Fill;
        private float m_Value;

        [SerializeField] private Text m_AttachedText;

        public float ProgressSpeed;
        public bool TriggerOnComplete;
        [SerializeField] private OnCompleteEvent OnCompleteMethods;
        #endregion
        #region Public Properties
        public float Value
        {
            get
            {
                // The getter returns whole percent while the setter also takes percent, e.g.
                // m_Value 0.456 reads as 46.
                return Mathf.Round(m_Value * 100);
            }
            set
            {
                SetFillerSizeAsPercentage(value);
            }
        }
        public float TransitoryValue
        {
            get;
            private set;
        }
        public bool isDone
        {
            get
            {
                // The exact comparison works because every setter clamps to 1 and Update snaps
                // TransitoryValue onto the target.
                return m_Value == 1;
            }
        }
        public bool isPaused
        {
            get
            {
                return  TransitoryValue == m_Value;
            }
        }
        #endregion

        #region Unity Methods
        void Start()
        {
            m_Fill = GetComponent<Image>();

            // Start resets the target to 0, so any value set before Start runs is lost.
            m_Value = 0;
            SetFillerSize(0);
        }

        void Update()
        {
            if (TransitoryValue != m_Value)
            {
                // The sign of the gap picks the direction. With ProgressSpeed 0.5, moving from 0
                // to 1 takes 2 seconds.
                float temporary = m_Value - TransitoryValue;
                // Increment
                if (temporary > 0)
                {
                    TransitoryValue += ProgressSpeed * Time.deltaTime;
                    if (TransitoryValue >= m_Value)
                    {
                        // Snapping onto the target stops overshoot and makes the two values equal,
                        // which ends the animation on the next frame.
                        TransitoryValue = m_Value;
                    }
                }
                // Decrement
                else if (temporary < 0)
                {
                    TransitoryValue -= ProgressSpeed * Time.deltaTime;
                    if (TransitoryValue <= m_Value)
                    {
                        TransitoryValue = m_Value;
                    }
                }
                // Normalize
                if (TransitoryValue >= 1)
                {
                    TransitoryValue = 1;
                }
                else if (TransitoryValue < 0)
                {
                    TransitoryValue = 0;
                }
                // Update
                SetFillerSize(TransitoryValue);

                // Trigger event
                if (TriggerOnComplete && isPaused && isDone)
                {
                    OnComplete();
                }
            }
        }
        #endregion

        #region Public Methods
        public void SetFillerSize(float fill)
        {
            if (m_AttachedText)
            {
                // The text shows the animated fill, not the target, e.g. 0.456 shows as "46 %".
                m_AttachedText.text = Mathf.RoundToInt(fill * 100) + " %";
            }
            m_Fill.fillAmount = fill;
        }

        public void SetFillerSizeAsPercentage(float Percent)
        {
            // Input is in percent and is clamped to [0, 1], so 150 becomes 1 and -20 becomes 0.
            m_Value = Percent / 100;
            if (m_Value < 0)
            {
                m_Value = 0;
            }
            else if (m_Value > 1)
            {
                m_Value = 1;
            }
        }

        public void OnComplete()
        {
            OnCompleteMethods.Invoke();
        }
        #endregion

        #region Interface Implementation
        public void IncrementValue(float inc)
        {
            // Also in percent, e.g. IncrementValue(25) adds 0.25 to the target, capped at 1.
            m_Value += (inc / 100);
            if(m_Value > 1)
            {
                m_Value = 1;
            }
        }

        public void DecrementValue(float dec)
        {
            m_Value -= (dec / 100);
            if(m_Value < 0)
            {
                m_Value = 0;
            }
        }
        #endregion
    }
}
