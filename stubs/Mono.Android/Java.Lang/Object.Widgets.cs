// Stand-in for the Android platform (Mono.Android): the conversions of java.lang.Object that the
// app uses (a Tag set from an int, a setting given as a bool, an int or a bool read back, arrays
// as filter results or serialized bytes) and its class.
namespace Java.Lang
{
    public partial class Object
    {
        public static implicit operator Object(int value) { return new Integer(value); }
        public static implicit operator Object(bool value) { return new Boolean(value); }
        public static explicit operator int(Object value) { return ((Number)value).IntValue(); }
        public static explicit operator bool(Object value) { return ((Boolean)value).BooleanValue(); }

        /// <summary>The Java class of this object.</summary>
        public Class Class { get { return new Class(GetType()); } }
        public static implicit operator Object(Object[] value) { return value == null ? null : new JavaArray(value); }
        public static explicit operator Object(byte[] value) { return value == null ? null : new JavaArray(value); }

        /// <summary>The items of a Java array; null when this is not an array of T.</summary>
        public T[] ToArray<T>() { var a = this as JavaArray; return a == null ? null : a.Items as T[]; }

        /// <summary>An array held as a Java object.</summary>
        sealed class JavaArray : Object
        {
            public JavaArray(System.Array items) { Items = items; }
            public System.Array Items { get; private set; }
        }
    }
}
