// Stand-in for the Android platform (Mono.Android): the app's assets, read from the folder
// "Assets" beside the app's build output.
using System;
using System.IO;
using System.Linq;

namespace Android.Content.Res
{
    public partial class AssetManager : Java.Lang.Object
    {
        public static string AssetsFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets");

        public string[] List(string path)
        {
            string dir = Path.Combine(AssetsFolder, path ?? "");
            if (!Directory.Exists(dir))
                return new string[0];
            return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).ToArray();
        }

        public Stream Open(string fileName) { return File.OpenRead(Path.Combine(AssetsFolder, fileName)); }
    }
}
