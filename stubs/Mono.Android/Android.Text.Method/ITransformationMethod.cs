// Stand-in for the Android platform (Mono.Android): android.text.method.TransformationMethod.
using Android.Runtime;

namespace Android.Text.Method
{
    public partial interface ITransformationMethod : IJavaObject
    {
        Java.Lang.ICharSequence GetTransformationFormatted(Java.Lang.ICharSequence source, Android.Views.View view);
    }
}
