// Stand-in for the Android platform (Mono.Android): java.lang.IndexOutOfBoundsException.
namespace Java.Lang
{
    public partial class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException(string message) : base(message) { }
    }
}
