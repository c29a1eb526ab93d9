// Stand-in for the Android platform (Mono.Android): java.lang.NoSuchMethodException.
namespace Java.Lang
{
    public partial class NoSuchMethodException : Exception
    {
        public NoSuchMethodException(string message) : base(message) { }
    }
}
