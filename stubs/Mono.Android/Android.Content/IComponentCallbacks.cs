// Stand-in for the Android platform (Mono.Android): android.content.ComponentCallbacks(2), told of
// configuration changes and low memory.
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public partial interface IComponentCallbacks : IJavaObject
    {
        void OnConfigurationChanged(Configuration newConfig);
        void OnLowMemory();
    }

    public partial interface IComponentCallbacks2 : IComponentCallbacks
    {
        void OnTrimMemory(TrimMemory level);
    }

    public enum TrimMemory { RunningLow = 10, Complete = 80 }
}
