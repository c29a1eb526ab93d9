// Stand-in for the Android platform (Mono.Android): android.content.pm.PackageManager; the app's
// package, version name and code come from the AndroidManifest.xml beside its build output.
using System.IO;
using System.Xml.Linq;

namespace Android.Content.PM
{
    public partial class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        static PackageInfo s_manifest;

        /// <summary>The app's own package, read from Context.AppFolder/AndroidManifest.xml.</summary>
        internal static PackageInfo Manifest
        {
            get
            {
                if (s_manifest == null)
                {
                    XNamespace android = "http://schemas.android.com/apk/res/android";
                    var root = XDocument.Load(Path.Combine(Context.AppFolder, "AndroidManifest.xml")).Root;
                    s_manifest = new PackageInfo
                    {
                        PackageName = (string)root.Attribute("package"),
                        VersionName = (string)root.Attribute(android + "versionName"),
                        VersionCode = (int?)root.Attribute(android + "versionCode") ?? 0,
                    };
                }
                return s_manifest;
            }
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Manifest.PackageName)
                throw new NameNotFoundException(packageName);
            return Manifest;
        }

        public partial class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }

    public enum PackageInfoFlags { None = 0 }
}
