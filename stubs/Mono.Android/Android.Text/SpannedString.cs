// Stand-in for the Android platform (Mono.Android): android.text.SpannedString (and the editable
// text of a TextView): the plain text; markup is not kept.
namespace Android.Text
{
    public partial class SpannedString : Java.Lang.Object, IEditable
    {
        readonly string m_text;

        public SpannedString(string text) { m_text = text ?? ""; }

        public char CharAt(int index) { return m_text[index]; }
        public int Length() { return m_text.Length; }
        public override string ToString() { return m_text; }
    }
}
