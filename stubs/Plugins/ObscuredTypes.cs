// Stand-in for the anti-cheat library's obscured value types (not the library itself): each value is
// kept XOR-ed with a random key of its own, so it is not held as a plain number in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class Keys
    {
        static readonly Random rnd = new Random();
        internal static long Next() { lock (rnd) { return rnd.NextInt64(); } }
    }

    public struct ObscuredLong : IEquatable<ObscuredLong>, IFormattable
    {
        readonly long key, hidden;
        ObscuredLong(long value) { key = Keys.Next(); hidden = value ^ key; }
        long Value { get { return hidden ^ key; } }

        public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
        public static implicit operator long(ObscuredLong o) { return o.Value; }
        public static ObscuredLong operator ++(ObscuredLong o) { return o.Value + 1; }
        public static ObscuredLong operator --(ObscuredLong o) { return o.Value - 1; }
        public static bool operator ==(ObscuredLong a, ObscuredLong b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredLong a, ObscuredLong b) { return a.Value != b.Value; }
        public bool Equals(ObscuredLong o) { return Value == o.Value; }
        public override bool Equals(object o) { return o is ObscuredLong l && Equals(l); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
        public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
    }

    public struct ObscuredInt : IEquatable<ObscuredInt>, IFormattable
    {
        readonly int key, hidden;
        ObscuredInt(int value) { key = (int)Keys.Next(); hidden = value ^ key; }
        int Value { get { return hidden ^ key; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt o) { return o.Value; }
        public static ObscuredInt operator ++(ObscuredInt o) { return o.Value + 1; }
        public static ObscuredInt operator --(ObscuredInt o) { return o.Value - 1; }
        public static bool operator ==(ObscuredInt a, ObscuredInt b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredInt a, ObscuredInt b) { return a.Value != b.Value; }
        public bool Equals(ObscuredInt o) { return Value == o.Value; }
        public override bool Equals(object o) { return o is ObscuredInt i && Equals(i); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
        public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
    }

    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        readonly byte key, hidden;
        ObscuredBool(bool value) { key = (byte)(Keys.Next() | 1); hidden = (byte)((value ? 1 : 0) ^ key); }
        bool Value { get { return key != 0 && (hidden ^ key) == 1; } }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool o) { return o.Value; }
        public static bool operator ==(ObscuredBool a, ObscuredBool b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredBool a, ObscuredBool b) { return a.Value != b.Value; }
        public bool Equals(ObscuredBool o) { return Value == o.Value; }
        public override bool Equals(object o) { return o is ObscuredBool b && Equals(b); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }

    public sealed class ObscuredString : IEquatable<ObscuredString>
    {
        readonly char key;
        readonly char[] hidden;

        ObscuredString(string value)
        {
            key = (char)(Keys.Next() & 0xFFFF);
            hidden = new char[value.Length];
            for (int i = 0; i < value.Length; i++) { hidden[i] = (char)(value[i] ^ key); }
        }

        string Value
        {
            get {
                var plain = new char[hidden.Length];
                for (int i = 0; i < hidden.Length; i++) { plain[i] = (char)(hidden[i] ^ key); }
                return new string(plain);
            }
        }

        public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
        public static implicit operator string(ObscuredString o) { return ReferenceEquals(o, null) ? null : o.Value; }
        public static bool operator ==(ObscuredString a, ObscuredString b) { return (string)a == (string)b; }
        public static bool operator !=(ObscuredString a, ObscuredString b) { return (string)a != (string)b; }
        public bool Equals(ObscuredString o) { return this == o; }
        public override bool Equals(object o) { return o is ObscuredString s && Equals(s); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value; }
    }
}
