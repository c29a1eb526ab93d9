// Stand-in for the Android platform (Mono.Android): java.lang.Integer, a boxed int.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed partial class Integer : Number
    {
        readonly int m_value;

        public Integer(int value) { m_value = value; }
        public Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public override int IntValue() { return m_value; }
        public override bool Equals(object obj) { var o = obj as Integer; return o != null ? o.m_value == m_value : base.Equals(obj); }
        public override int GetHashCode() { return m_value; }
        public override string ToString() { return m_value.ToString(); }
    }
}
