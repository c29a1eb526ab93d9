// Stand-in for the Android platform (Mono.Android): android.text.Spanned, a text with markup.
namespace Android.Text
{
    public partial interface ISpanned : Java.Lang.ICharSequence
    {
    }
}
