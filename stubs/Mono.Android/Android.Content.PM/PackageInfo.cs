// Stand-in for the Android platform (Mono.Android): android.content.pm.PackageInfo, a package's
// name and version.
namespace Android.Content.PM
{
    public partial class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }
}
