// Stand-in for the Android platform (Mono.Android): a .NET value handed to Android as a Java object
// (Xamarin wraps such values so that adapters and views can hold them).
namespace Android.Widget
{
    internal sealed class JavaHolder : Java.Lang.Object
    {
        JavaHolder(object instance) { Instance = instance; }

        public object Instance { get; private set; }

        public static Java.Lang.Object Wrap(object value) { return value == null ? null : value as Java.Lang.Object ?? new JavaHolder(value); }
        public static object Unwrap(Java.Lang.Object value) { var h = value as JavaHolder; return h != null ? h.Instance : value; }

        public override string ToString() { return Instance.ToString(); }
        public override bool Equals(object obj) { var h = obj as JavaHolder; return h != null ? Equals(h.Instance, Instance) : Equals(obj, Instance); }
        public override int GetHashCode() { return Instance.GetHashCode(); }
    }
}
