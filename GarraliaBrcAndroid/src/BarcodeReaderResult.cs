using System;
using Android.Runtime;

namespace Garralia.Brc.Android
{
    /// <summary>
    /// One barcode read by BarcodeReader, as handed out by BarcodeReader.GetResultAt.
    /// </summary>
    [Register ("garralia/brc/android/BarcodeReaderResult", DoNotGenerateAcw = true)]
    public sealed class BarcodeReaderResult : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        static IntPtr id_getTypeName;
        static IntPtr id_getValue;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("garralia/brc/android/BarcodeReaderResult", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(BarcodeReaderResult); }
        }

        internal BarcodeReaderResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The name of the barcode type the value was read as.
        /// </summary>
        public string TypeName
        {
            [Register ("getTypeName", "()Ljava/lang/String;", "GetGetTypeNameHandler")]
            get
            {
                if (id_getTypeName == IntPtr.Zero)
                    id_getTypeName = JNIEnv.GetMethodID(class_ref, "getTypeName", "()Ljava/lang/String;");
                return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getTypeName), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The text encoded in the barcode.
        /// </summary>
        public string Value
        {
            [Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
            get
            {
                if (id_getValue == IntPtr.Zero)
                    id_getValue = JNIEnv.GetMethodID(class_ref, "getValue", "()Ljava/lang/String;");
                return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
