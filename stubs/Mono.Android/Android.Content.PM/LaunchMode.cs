// Stand-in for the Android platform (Mono.Android): the manifest's launch modes.
namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1 }
}
