// Stand-in for the anti-cheat ObscuredInt (CodeStage.AntiCheat.ObscuredTypes): a struct that
// simply stores the int; nothing is hidden.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt
    {
        private int _value;

        public static implicit operator int(ObscuredInt value)
        {
            return value._value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt { _value = value };
        }

        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
