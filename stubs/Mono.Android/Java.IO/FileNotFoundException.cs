// Stand-in for the Android platform (Mono.Android): java.io.FileNotFoundException.
namespace Java.IO
{
    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}
