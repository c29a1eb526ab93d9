// Stand-in for the Android platform (Mono.Android): java.io.File, a path on the file system.
using System;
using System.IO;
using System.Linq;

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";

        public File(string pathname) { Path = pathname.Length > 1 ? pathname.TrimEnd('/') : pathname; }
        public File(string parent, string child) : this(parent == null ? child : System.IO.Path.Combine(parent, child)) { }
        public File(File parent, string child) : this(parent == null ? null : parent.Path, child) { }

        public string Path { get; private set; }
        public string AbsolutePath { get { return System.IO.Path.GetFullPath(Path); } }
        public string Name { get { return System.IO.Path.GetFileName(Path); } }
        public string Parent { get { return System.IO.Path.GetDirectoryName(Path); } }
        public bool CanWrite() { return Exists(); }

        public bool Exists() { return System.IO.File.Exists(Path) || Directory.Exists(Path); }

        /// <summary>Milliseconds since 1970-01-01 UTC of the last write, 0 when missing.</summary>
        public long LastModified()
        {
            if (!Exists()) return 0;
            return (long)(System.IO.File.GetLastWriteTimeUtc(Path) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        public bool Mkdirs()
        {
            if (Exists()) return false;
            Directory.CreateDirectory(Path);
            return true;
        }

        /// <summary>Deletes the file or the empty folder.</summary>
        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; }
                if (Directory.Exists(Path) && !Directory.EnumerateFileSystemEntries(Path).Any()) { Directory.Delete(Path); return true; }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return false;
        }

        public bool RenameTo(File dest)
        {
            try
            {
                // As java.io.File on Linux: a file that is there already is replaced.
                if (System.IO.File.Exists(Path)) { if (System.IO.File.Exists(dest.Path)) System.IO.File.Delete(dest.Path); System.IO.File.Move(Path, dest.Path); }
                else Directory.Move(Path, dest.Path);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        /// <summary>The files and folders in this folder; null when it is not a folder.</summary>
        public File[] ListFiles()
        {
            if (!Directory.Exists(Path)) return null;
            return Directory.GetFileSystemEntries(Path).Select(p => new File(p)).ToArray();
        }

        /// <summary>Makes a new empty file named prefix + random digits + suffix (".tmp" when null).</summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            string dir = directory == null ? System.IO.Path.GetTempPath() : directory.Path;
            var random = new Random();
            while (true)
            {
                var file = new File(dir, prefix + random.Next().ToString() + (suffix ?? ".tmp"));
                if (file.Exists()) continue;
                using (new FileStream(file.Path, FileMode.CreateNew)) { }
                return file;
            }
        }

        public override string ToString() { return Path; }
        public override bool Equals(object obj) { var f = obj as File; return f != null ? f.Path == Path : base.Equals(obj); }
        public override int GetHashCode() { return Path.GetHashCode(); }
    }
}
