// Stand-in for the Android platform (Mono.Android): android.os.StrictMode; this machine makes none
// of its checks, so every policy permits all.
namespace Android.OS
{
    public sealed partial class StrictMode : Java.Lang.Object
    {
        public static void SetThreadPolicy(ThreadPolicy policy) { }

        public sealed partial class ThreadPolicy : Java.Lang.Object
        {
            public sealed partial class Builder : Java.Lang.Object
            {
                public Builder PermitAll() { return this; }
                public ThreadPolicy Build() { return new ThreadPolicy(); }
            }
        }
    }
}
