// Stand-in for the Android platform (Mono.Android): Android.Runtime.JavaSet<T>, a java.util.Set
// seen as an ICollection<T>. The items are kept under the handle.
using System.Collections.Generic;

namespace Android.Runtime
{
    public partial class JavaSet<T> : HashSet<T>
    {
        public JavaSet(IEnumerable<T> items) : base(items) { }

        public static ICollection<T> FromJniHandle(System.IntPtr handle, JniHandleOwnership transfer)
        {
            var items = JNIEnv.GetValue(handle) as IEnumerable<T>;
            if (transfer != JniHandleOwnership.DoNotTransfer)
                JNIEnv.DeleteLocalRef(handle);
            return items == null ? null : new JavaSet<T>(items);
        }

        public static System.IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            return items == null ? System.IntPtr.Zero : JNIEnv.NewHandle(new JavaSet<T>(items));
        }
    }
}
