using UnityEngine;
using UnityEngine.Events;

namespace ProgressBar {
  namespace Utils {
    /**
     * A coherent datatype that helps to handle a progress value and to
     * provide different masking levels while keeping strict typing.
     */
    [System.Serializable] public class OnCompleteEvent : UnityEvent { }
    public class FillerProperty {
      public float MaxWidth;
      public float MinWidth;
      public FillerProperty(float Min, float Max) {
        MinWidth = Min;
        MaxWidth = Max;
      }
    }
    public class ProgressValue {
      private float m_Value;
      private float m_MaxValue;

      public ProgressValue(float value, float MaxValue) {
        m_Value = value;
        m_MaxValue = MaxValue;
      }
      public void Set(float newValue) { m_Value = newValue; }

      /** 
       * The value packaged by this instance
       */
      public float AsFloat { get { return m_Value; } }

      /// <summary>
      /// Truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
      /// </summary>
      public int AsInt { get { return (int)m_Value; } }

      /** 
       * The value normalized to the range [0, 1]
       */
      public float Normalized { get {
          // For example, 30 of 120 gives 0.25. This is float division, so a MaxValue of zero
          // yields infinity or NaN instead of throwing.
          return m_Value / m_MaxValue; } }

      /** 
       * The value normalized to the range [0, 100]
       */
      public float PercentAsFloat { get {
          return Normalized * 100; } }

      public float PercentAsInt { get {
          // Truncated but returned as a float, so 33.3 gives 33.
          return (int)PercentAsFloat; } }
    }
  }
}
