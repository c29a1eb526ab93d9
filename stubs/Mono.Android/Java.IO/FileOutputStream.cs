// Stand-in for the Android platform (Mono.Android): java.io.FileOutputStream, a file written from
// its start; as on the phone, each write reaches the file at once and readers are not locked out.
using System.IO;

namespace Java.IO
{
    public partial class FileOutputStream : OutputStream
    {
        public FileOutputStream(string name) : base(Open(name)) { }
        public FileOutputStream(File file) : this(file.Path) { }

        static Stream Open(string name)
        {
            try { return new FileStream(name, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 1); }
            catch (System.IO.IOException e) { throw new FileNotFoundException(name + ": " + e.Message); }
            catch (System.UnauthorizedAccessException e) { throw new FileNotFoundException(name + ": " + e.Message); }
        }
    }
}
