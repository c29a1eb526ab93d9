// Stand-in for the Android platform (Mono.Android): Android.Runtime.JavaList<T>, a java.util.List
// seen as an IList<T>. The list is kept under its handle.
using System.Collections.Generic;

namespace Android.Runtime
{
    public partial class JavaList<T> : List<T>
    {
        public JavaList() { }
        public JavaList(IEnumerable<T> items) : base(items) { }

        public static IList<T> FromJniHandle(System.IntPtr handle, JniHandleOwnership transfer)
        {
            var items = JNIEnv.GetValue(handle) as IEnumerable<T>;
            if (transfer != JniHandleOwnership.DoNotTransfer)
                JNIEnv.DeleteLocalRef(handle);
            return items == null ? null : new JavaList<T>(items);
        }

        public static System.IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? System.IntPtr.Zero : JNIEnv.NewHandle(new JavaList<T>(items));
        }
    }
}
