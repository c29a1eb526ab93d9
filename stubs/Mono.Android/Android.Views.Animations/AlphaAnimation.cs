// Stand-in for the Android platform (Mono.Android): android.view.animation.AlphaAnimation, a fade
// between two alphas.
namespace Android.Views.Animations
{
    public partial class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { }
    }
}
