// Stand-in for the Android platform (Mono.Android): java.lang.IllegalAccessException.
namespace Java.Lang
{
    public partial class IllegalAccessException : Exception
    {
        public IllegalAccessException(string message) : base(message) { }
    }
}
