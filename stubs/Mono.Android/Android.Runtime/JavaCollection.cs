// Stand-in for the Android platform (Mono.Android): Android.Runtime.JavaCollection<T>, a
// java.util.Collection seen as an ICollection<T>. The items are kept under the handle.
using System.Collections.Generic;

namespace Android.Runtime
{
    public partial class JavaCollection<T> : List<T>
    {
        public JavaCollection(IEnumerable<T> items) : base(items) { }

        public static ICollection<T> FromJniHandle(System.IntPtr handle, JniHandleOwnership transfer)
        {
            var items = JNIEnv.GetValue(handle) as IEnumerable<T>;
            if (transfer != JniHandleOwnership.DoNotTransfer)
                JNIEnv.DeleteLocalRef(handle);
            return items == null ? null : new JavaCollection<T>(items);
        }

        public static System.IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            return items == null ? System.IntPtr.Zero : JNIEnv.NewHandle(new JavaCollection<T>(items));
        }
    }
}
