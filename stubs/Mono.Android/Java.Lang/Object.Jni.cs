// Stand-in for the Android platform (Mono.Android): the JNI members of java.lang.Object that the
// binding libraries use (their peers are kept under their handles by Android.Runtime.JNIEnv).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object
    {
        /// <summary>The Java class a bound type stands for; its subclasses call it non-virtually.</summary>
        protected virtual IntPtr ThresholdClass { get { return JNIEnv.FindClass("java/lang/Object"); } }

        /// <summary>The managed type bound to ThresholdClass.</summary>
        protected virtual Type ThresholdType { get { return typeof(Object); } }

        /// <summary>The managed peer kept under the handle (made for a Java object that has none), if it
        /// is a T; else null. A handle transferred to this call is released, unless it is the peer's own.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            var value = JNIEnv.Peer(handle, typeof(T)) as T;
            if (transfer != JniHandleOwnership.DoNotTransfer && (value == null || value.Handle != handle))
                JNIEnv.DeleteLocalRef(handle);
            return value;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }
    }
}
