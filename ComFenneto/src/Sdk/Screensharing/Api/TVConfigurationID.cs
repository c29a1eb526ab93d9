/*
 * Wraps a Java configuration-ID object that is built from a string and reads that string back
 * through JNI. The Java class is looked up lazily and kept in a static handle. The constructor and
 * the getter cache their JNI method IDs in static fields shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api
{
    [global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVConfigurationID", DoNotGenerateAcw=true)]
    public sealed class TVConfigurationID : global::Java.Lang.Object {
        /// <summary>
        /// Filled in by FindClass on first access to class_ref and reused afterwards.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVConfigurationID", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (TVConfigurationID); }
        }

        /// <summary>
        /// Wraps an existing Java object; used when the runtime surfaces a Java reference as this
        /// type.
        /// </summary>
        internal TVConfigurationID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_lang_String_;
        [Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe TVConfigurationID (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is non-zero only if the base constructor already attached a Java object; in
            // that case no new Java instance is created.
            if (Handle != IntPtr.Zero)
                return;

            // Converts the managed string into a Java string local reference, which the finally
            // block always deletes, including when construction throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // A managed subclass is instantiated through its own type, so the Java object
                // matches the subclass rather than this class, and the cached constructor ID is
                // not used.
                if (GetType () != typeof (TVConfigurationID)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
                    return;
                }

                // The constructor ID is static and shared across instances; it is looked up only
                // on the first construction of this exact type.
                if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_getConfigurationID;
        /// <summary>
        /// Each read makes a fresh JNI call; the value is not cached on the managed side.
        /// </summary>
        public string ConfigurationID {
            [Register ("getConfigurationID", "()Ljava/lang/String;", "GetGetConfigurationIDHandler")]
            get {
                if (id_getConfigurationID == IntPtr.Zero)
                    id_getConfigurationID = JNIEnv.GetMethodID (class_ref, "getConfigurationID", "()Ljava/lang/String;");
                // The Java string returned is a local reference that GetString converts to a
                // managed string and then releases, because ownership is transferred.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConfigurationID), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
