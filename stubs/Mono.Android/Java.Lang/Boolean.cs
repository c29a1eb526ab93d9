// Stand-in for the Android platform (Mono.Android): java.lang.Boolean, a boxed bool.
namespace Java.Lang
{
    public sealed partial class Boolean : Object
    {
        readonly bool m_value;

        public Boolean(bool value) { m_value = value; }

        public bool BooleanValue() { return m_value; }

        public override bool Equals(object obj) { var o = obj as Boolean; return o != null ? o.m_value == m_value : base.Equals(obj); }
        public override int GetHashCode() { return m_value ? 1231 : 1237; }
        public override string ToString() { return m_value ? "true" : "false"; }
    }
}
