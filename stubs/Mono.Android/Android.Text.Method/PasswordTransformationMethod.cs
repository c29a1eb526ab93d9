// Stand-in for the Android platform (Mono.Android):
// android.text.method.PasswordTransformationMethod: shows each character as a dot.
namespace Android.Text.Method
{
    public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();

        public Java.Lang.ICharSequence GetTransformationFormatted(Java.Lang.ICharSequence source, Android.Views.View view)
        {
            return new Java.Lang.String(new string('\u2022', source.Length()));
        }
    }
}
