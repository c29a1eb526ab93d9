/*
 * Wraps a Java enum of session-creation errors so managed code can read its constants, parse a
 * name and list all values. The Java class is found lazily and held in a static handle. Each
 * constant property caches its static field ID on first use, but reads the field again on every
 * access and returns the managed wrapper for that object. ValueOf and Values call the enum's
 * static methods, caching their method IDs the same way.
 */
using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api
{
    [global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVCreationError", DoNotGenerateAcw=true)]
    public sealed class TVCreationError : global::Java.Lang.Enum {
        /// <summary>
        /// Set by FindClass the first time class_ref is read; later reads reuse it.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVCreationError", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (TVCreationError); }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java constant; there is no public constructor,
        /// so instances come only from the Java side.
        /// </summary>
        internal TVCreationError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Static field ID, shared by all callers and zero until the property is first read.
        /// </summary>
        static IntPtr DEVICE_OS_NOT_SUPPORTED_jfieldId;
        [Register ("DEVICE_OS_NOT_SUPPORTED")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError DeviceOsNotSupported {
            get {
                if (DEVICE_OS_NOT_SUPPORTED_jfieldId == IntPtr.Zero)
                    DEVICE_OS_NOT_SUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_OS_NOT_SUPPORTED", "Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
                // GetStaticObjectField yields a new local reference each time; passing
                // TransferLocalRef lets GetObject release it after finding or creating the
                // wrapper.
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_OS_NOT_SUPPORTED_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached field ID for this constant, looked up on first access.
        /// </summary>
        static IntPtr INTERNAL_ERROR_jfieldId;
        [Register ("INTERNAL_ERROR")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError InternalError {
            get {
                if (INTERNAL_ERROR_jfieldId == IntPtr.Zero)
                    INTERNAL_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTERNAL_ERROR", "Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTERNAL_ERROR_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Zero until the property getter first resolves the field.
        /// </summary>
        static IntPtr NO_NETWORK_CONNECTION_jfieldId;
        [Register ("NO_NETWORK_CONNECTION")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError NoNetworkConnection {
            get {
                if (NO_NETWORK_CONNECTION_jfieldId == IntPtr.Zero)
                    NO_NETWORK_CONNECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_NETWORK_CONNECTION", "Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_NETWORK_CONNECTION_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Lazily filled static field ID; the constant object itself is fetched from Java on every
        /// read.
        /// </summary>
        static IntPtr SESSION_ALREADY_RUNNING_jfieldId;
        [Register ("SESSION_ALREADY_RUNNING")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError SessionAlreadyRunning {
            get {
                if (SESSION_ALREADY_RUNNING_jfieldId == IntPtr.Zero)
                    SESSION_ALREADY_RUNNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSION_ALREADY_RUNNING", "Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSION_ALREADY_RUNNING_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Static field ID, resolved only once per process.
        /// </summary>
        static IntPtr TOKEN_INVALID_jfieldId;
        [Register ("TOKEN_INVALID")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError TokenInvalid {
            get {
                if (TOKEN_INVALID_jfieldId == IntPtr.Zero)
                    TOKEN_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOKEN_INVALID", "Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TOKEN_INVALID_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached field ID; reads follow the same fetch-and-wrap path as the other constants.
        /// </summary>
        static IntPtr USER_CANCELLED_jfieldId;
        [Register ("USER_CANCELLED")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError UserCancelled {
            get {
                if (USER_CANCELLED_jfieldId == IntPtr.Zero)
                    USER_CANCELLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER_CANCELLED", "Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USER_CANCELLED_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Static method ID, resolved against the enum class on the first call.
        /// </summary>
        static IntPtr id_valueOf_Ljava_lang_String_;
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVCreationError;", "")]
        public static unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError ValueOf (string p0)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
            // The name is passed as a Java string local reference, which is deleted in the finally
            // block even if the call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // The returned enum reference is local and handed over to GetObject, which
                // resolves it to its managed wrapper.
                global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError __ret = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Cached static method ID; zero until Values is first called.
        /// </summary>
        static IntPtr id_values;
        [Register ("values", "()[Lcom/teamviewer/sdk/screensharing/api/TVCreationError;", "")]
        public static global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/teamviewer/sdk/screensharing/api/TVCreationError;");
            // A Java enum's values method returns a new array on each call; GetArray converts it
            // into a managed array of wrappers and releases the Java array reference.
            return (global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError));
        }
    }
}
