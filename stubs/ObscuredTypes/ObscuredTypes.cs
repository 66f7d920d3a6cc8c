// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes: serializable value types
// that convert to and from their plain type (the value is kept plain here, not hidden).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt
    {
        /// <summary>
        /// Held unencrypted, so no tampering is ever caught; in the toolkit a value changed in
        /// memory can trigger its obscured cheating detector.
        /// </summary>
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            hiddenValue = value;
        }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.hiddenValue; }
        public static ObscuredInt operator ++(ObscuredInt input) { return new ObscuredInt(input.hiddenValue + 1); }
        public static ObscuredInt operator --(ObscuredInt input) { return new ObscuredInt(input.hiddenValue - 1); }
        public override string ToString() { return hiddenValue.ToString(); }
    }

    [Serializable]
    public struct ObscuredLong
    {
        private long hiddenValue;

        private ObscuredLong(long value)
        {
            hiddenValue = value;
        }

        public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
        public static implicit operator long(ObscuredLong value) { return value.hiddenValue; }
        public override string ToString() { return hiddenValue.ToString(); }
    }

    [Serializable]
    public struct ObscuredFloat
    {
        private float hiddenValue;

        private ObscuredFloat(float value)
        {
            hiddenValue = value;
        }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.hiddenValue; }
        public override string ToString() { return hiddenValue.ToString(); }
    }

    [Serializable]
    public struct ObscuredBool
    {
        private bool hiddenValue;

        private ObscuredBool(bool value)
        {
            hiddenValue = value;
        }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.hiddenValue; }
        public override string ToString() { return hiddenValue.ToString(); }
    }
}
