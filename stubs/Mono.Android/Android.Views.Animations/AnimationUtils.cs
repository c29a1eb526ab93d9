// Stand-in for the Android platform (Mono.Android): android.view.animation.AnimationUtils: reads an
// <alpha> animation from the app's anim XML (Resources/anim/NAME.xml).
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views.Animations
{
    public static partial class AnimationUtils
    {
        static readonly XNamespace s_android = "http://schemas.android.com/apk/res/android";

        public static Animation LoadAnimation(Context context, int id)
        {
            var alpha = Resources.Xml(id, "anim");
            if (alpha.Name != "alpha") alpha = alpha.Element("alpha");
            return new AlphaAnimation((float?)alpha.Attribute(s_android + "fromAlpha") ?? 1f, (float?)alpha.Attribute(s_android + "toAlpha") ?? 1f)
            {
                Duration = (long?)alpha.Attribute(s_android + "duration") ?? 0,
            };
        }
    }
}
