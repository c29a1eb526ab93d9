// Stand-in for the Android platform (Mono.Android): android.text.TextWatcher.
using Android.Runtime;

namespace Android.Text
{
    public partial interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }
}
