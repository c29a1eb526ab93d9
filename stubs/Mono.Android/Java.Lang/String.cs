// Stand-in for the Android platform (Mono.Android): java.lang.String, a Java object holding a text.
namespace Java.Lang
{
    public sealed partial class String : Object, ICharSequence
    {
        readonly string m_value;

        public String(string value) { m_value = value ?? ""; }

        public char CharAt(int index) { return m_value[index]; }
        public int Length() { return m_value.Length; }
        public override string ToString() { return m_value; }
        public override bool Equals(object obj) { var s = obj as String; return s != null ? s.m_value == m_value : base.Equals(obj); }
        public override int GetHashCode() { return m_value.GetHashCode(); }
    }
}
