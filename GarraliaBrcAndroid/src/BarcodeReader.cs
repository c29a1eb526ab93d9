/*
 * Wraps a Java barcode reader class so managed code can use it through JNI. Static int properties
 * read and write the Java class's static fields, and the constructor creates the Java object. Each
 * instance method looks up and caches a JNI method id on first use, then calls into Java. That
 * call is virtual when the runtime type is exactly BarcodeReader and non-virtual for a managed
 * subclass. The n_ callbacks and their handler getters work the other way, turning a call from
 * Java into a call on the managed peer's virtual member; all cached ids, the class handle and the
 * delegates are static and shared by every instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Garralia.Brc.Android
{
    /// <summary>
    /// The Register name ties this managed type to the Java class at that JNI path.
    /// DoNotGenerateAcw means no Java callable wrapper is produced for BarcodeReader itself, so the
    /// Java class must already exist at that path.
    /// </summary>
    [Register ("garralia/brc/android/BarcodeReader", DoNotGenerateAcw = true)]
    public class BarcodeReader : Java.Lang.Object
    {
        /// <summary>
        /// Cached JNI field ids, one per Java static int field, each zero until its property is
        /// first read or written. They hold ids, not values, so each get still reads the current
        /// value from Java.
        /// </summary>
        static IntPtr SDTBARCODETYPE_MSI_jfieldId;
        static IntPtr SDTBARCODETYPE_PHARMACODE_jfieldId;
        static IntPtr SDTBARCODETYPE_UPCE_jfieldId;
        static IntPtr SDTBARCODE_ALL_1D_jfieldId;
        static IntPtr SDTBARCODE_ALL_2D_jfieldId;
        static IntPtr SDTBARCODE_CODABAR_jfieldId;
        static IntPtr SDTBARCODE_CODE11_jfieldId;
        static IntPtr SDTBARCODE_CODE128_jfieldId;
        static IntPtr SDTBARCODE_CODE32_jfieldId;
        static IntPtr SDTBARCODE_CODE39_jfieldId;
        static IntPtr SDTBARCODE_CODE93_jfieldId;
        static IntPtr SDTBARCODE_DATAMATRIX_jfieldId;
        static IntPtr SDTBARCODE_EAN13_jfieldId;
        static IntPtr SDTBARCODE_EAN5_jfieldId;
        static IntPtr SDTBARCODE_EAN8_jfieldId;
        static IntPtr SDTBARCODE_I2OF5_jfieldId;
        static IntPtr SDTBARCODE_INTELLIMAIL_jfieldId;
        static IntPtr SDTBARCODE_PATCH_CODE_jfieldId;
        static IntPtr SDTBARCODE_PDF417_jfieldId;
        static IntPtr SDTBARCODE_PLUS2_jfieldId;
        static IntPtr SDTBARCODE_PLUS5_jfieldId;
        static IntPtr SDTBARCODE_POSTNET_jfieldId;
        static IntPtr SDTBARCODE_QRCODE_jfieldId;
        static IntPtr SDTBARCODE_UNKNOWN_jfieldId;
        static IntPtr SDTBARCODE_UPCA_jfieldId;
        static IntPtr SDTBARCODE_UPCB_jfieldId;
        /// <summary>
        /// The five direction field ids follow the same lazy rule as the barcode type ids above.
        /// </summary>
        static IntPtr SDTREADDIRECTION_ALL_jfieldId;
        static IntPtr SDTREADDIRECTION_BTT_jfieldId;
        static IntPtr SDTREADDIRECTION_LTR_jfieldId;
        static IntPtr SDTREADDIRECTION_RTL_jfieldId;
        static IntPtr SDTREADDIRECTION_TTB_jfieldId;

        /// <summary>
        /// Filled through class_ref on first use and then reused. It is internal, so code elsewhere
        /// in this assembly shares the same class reference.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// The constructor method id, cached only on the exact BarcodeReader path of the public
        /// constructor; the subclass path neither reads nor fills it.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_;

        /// <summary>
        /// Each bound method has one pair: a delegate built once by its handler getter for calls
        /// coming from Java, and a method id looked up once for calls going to Java. Both start as
        /// null or zero and are filled lazily.
        /// </summary>
        static Delegate cb_getResultsCount;
        static IntPtr id_getResultsCount;
        static Delegate cb_finalize;
        static IntPtr id_finalize;
        static Delegate cb_getResultAt_I;
        static IntPtr id_getResultAt_I;
        static Delegate cb_readRGBBuffer_arrayBIII;
        static IntPtr id_readRGBBuffer_arrayBIII;
        static Delegate cb_readRGBBufferInt_arrayIII;
        static IntPtr id_readRGBBufferInt_arrayIII;
        static Delegate cb_setActiveScanRectangle_IIII;
        static IntPtr id_setActiveScanRectangle_IIII;
        static Delegate cb_setCameraSource_Z;
        static IntPtr id_setCameraSource_Z;
        static Delegate cb_setExpectedBarcodesCount_I;
        static IntPtr id_setExpectedBarcodesCount_I;
        static Delegate cb_setLicenseUpgradeKey_Ljava_lang_String_;
        static IntPtr id_setLicenseUpgradeKey_Ljava_lang_String_;
        static Delegate cb_setReadInputDirections_J;
        static IntPtr id_setReadInputDirections_J;
        static Delegate cb_setReadInputTypes_J;
        static IntPtr id_setReadInputTypes_J;

        /// <summary>
        /// Looks up the JNI field id on first use and caches it in the caller's static slot, so
        /// each constant costs a single lookup. All these fields are read as Java int ("I").
        /// </summary>
        static int GetStaticInt(ref IntPtr fieldId, string name)
        {
            // Zero means the id has not been looked up yet. Example: the first read of
            // SdtbarcodeQrcode finds its slot zero, looks up the id and stores it, and a later
            // read or write of that property skips the lookup.
            if (fieldId == IntPtr.Zero)
                fieldId = JNIEnv.GetStaticFieldID(class_ref, name, "I");
            // The value itself is never cached, so every read goes to Java and picks up a change
            // made by a setter or by Java code.
            return JNIEnv.GetStaticIntField(class_ref, fieldId);
        }

        /// <summary>
        /// Shares the lazy id cache with GetStaticInt, so whichever accessor runs first fills the
        /// slot for both.
        /// </summary>
        static void SetStaticInt(ref IntPtr fieldId, string name, int value)
        {
            if (fieldId == IntPtr.Zero)
                fieldId = JNIEnv.GetStaticFieldID(class_ref, name, "I");
            // Writes straight into the Java static field; because getters do not cache, the next
            // get of the same property returns this value.
            JNIEnv.SetStaticField(class_ref, fieldId, value);
        }

        /// <summary>
        /// Each property below maps to one Java static int field by its exact name. The name string
        /// must match the Java field, or the id lookup fails the first time the property is used.
        /// The numbers come from Java at run time and are not fixed here.
        /// </summary>
        [Register ("SDTBARCODETYPE_MSI")]
        public static int SdtbarcodetypeMsi
        {
            // The same static slot is passed by ref to both accessors, which is what lets either
            // one fill it.
            get { return GetStaticInt(ref SDTBARCODETYPE_MSI_jfieldId, "SDTBARCODETYPE_MSI"); }
            set { SetStaticInt(ref SDTBARCODETYPE_MSI_jfieldId, "SDTBARCODETYPE_MSI", value); }
        }

        [Register ("SDTBARCODETYPE_PHARMACODE")]
        public static int SdtbarcodetypePharmacode
        {
            get { return GetStaticInt(ref SDTBARCODETYPE_PHARMACODE_jfieldId, "SDTBARCODETYPE_PHARMACODE"); }
            set { SetStaticInt(ref SDTBARCODETYPE_PHARMACODE_jfieldId, "SDTBARCODETYPE_PHARMACODE", value); }
        }

        [Register ("SDTBARCODETYPE_UPCE")]
        public static int SdtbarcodetypeUpce
        {
            get { return GetStaticInt(ref SDTBARCODETYPE_UPCE_jfieldId, "SDTBARCODETYPE_UPCE"); }
            set { SetStaticInt(ref SDTBARCODETYPE_UPCE_jfieldId, "SDTBARCODETYPE_UPCE", value); }
        }

        /// <summary>
        /// ALL_1D and ALL_2D are read like the single-type fields; nothing here combines other
        /// constants, so what they hold is up to the Java class.
        /// </summary>
        [Register ("SDTBARCODE_ALL_1D")]
        public static int SdtbarcodeAll1d
        {
            get { return GetStaticInt(ref SDTBARCODE_ALL_1D_jfieldId, "SDTBARCODE_ALL_1D"); }
            set { SetStaticInt(ref SDTBARCODE_ALL_1D_jfieldId, "SDTBARCODE_ALL_1D", value); }
        }

        [Register ("SDTBARCODE_ALL_2D")]
        public static int SdtbarcodeAll2d
        {
            get { return GetStaticInt(ref SDTBARCODE_ALL_2D_jfieldId, "SDTBARCODE_ALL_2D"); }
            set { SetStaticInt(ref SDTBARCODE_ALL_2D_jfieldId, "SDTBARCODE_ALL_2D", value); }
        }

        [Register ("SDTBARCODE_CODABAR")]
        public static int SdtbarcodeCodabar
        {
            get { return GetStaticInt(ref SDTBARCODE_CODABAR_jfieldId, "SDTBARCODE_CODABAR"); }
            set { SetStaticInt(ref SDTBARCODE_CODABAR_jfieldId, "SDTBARCODE_CODABAR", value); }
        }

        [Register ("SDTBARCODE_CODE11")]
        public static int SdtbarcodeCode11
        {
            get { return GetStaticInt(ref SDTBARCODE_CODE11_jfieldId, "SDTBARCODE_CODE11"); }
            set { SetStaticInt(ref SDTBARCODE_CODE11_jfieldId, "SDTBARCODE_CODE11", value); }
        }

        [Register ("SDTBARCODE_CODE128")]
        public static int SdtbarcodeCode128
        {
            get { return GetStaticInt(ref SDTBARCODE_CODE128_jfieldId, "SDTBARCODE_CODE128"); }
            set { SetStaticInt(ref SDTBARCODE_CODE128_jfieldId, "SDTBARCODE_CODE128", value); }
        }

        [Register ("SDTBARCODE_CODE32")]
        public static int SdtbarcodeCode32
        {
            get { return GetStaticInt(ref SDTBARCODE_CODE32_jfieldId, "SDTBARCODE_CODE32"); }
            set { SetStaticInt(ref SDTBARCODE_CODE32_jfieldId, "SDTBARCODE_CODE32", value); }
        }

        [Register ("SDTBARCODE_CODE39")]
        public static int SdtbarcodeCode39
        {
            get { return GetStaticInt(ref SDTBARCODE_CODE39_jfieldId, "SDTBARCODE_CODE39"); }
            set { SetStaticInt(ref SDTBARCODE_CODE39_jfieldId, "SDTBARCODE_CODE39", value); }
        }

        [Register ("SDTBARCODE_CODE93")]
        public static int SdtbarcodeCode93
        {
            get { return GetStaticInt(ref SDTBARCODE_CODE93_jfieldId, "SDTBARCODE_CODE93"); }
            set { SetStaticInt(ref SDTBARCODE_CODE93_jfieldId, "SDTBARCODE_CODE93", value); }
        }

        [Register ("SDTBARCODE_DATAMATRIX")]
        public static int SdtbarcodeDatamatrix
        {
            get { return GetStaticInt(ref SDTBARCODE_DATAMATRIX_jfieldId, "SDTBARCODE_DATAMATRIX"); }
            set { SetStaticInt(ref SDTBARCODE_DATAMATRIX_jfieldId, "SDTBARCODE_DATAMATRIX", value); }
        }

        [Register ("SDTBARCODE_EAN13")]
        public static int SdtbarcodeEan13
        {
            get { return GetStaticInt(ref SDTBARCODE_EAN13_jfieldId, "SDTBARCODE_EAN13"); }
            set { SetStaticInt(ref SDTBARCODE_EAN13_jfieldId, "SDTBARCODE_EAN13", value); }
        }

        [Register ("SDTBARCODE_EAN5")]
        public static int SdtbarcodeEan5
        {
            get { return GetStaticInt(ref SDTBARCODE_EAN5_jfieldId, "SDTBARCODE_EAN5"); }
            set { SetStaticInt(ref SDTBARCODE_EAN5_jfieldId, "SDTBARCODE_EAN5", value); }
        }

        [Register ("SDTBARCODE_EAN8")]
        public static int SdtbarcodeEan8
        {
            get { return GetStaticInt(ref SDTBARCODE_EAN8_jfieldId, "SDTBARCODE_EAN8"); }
            set { SetStaticInt(ref SDTBARCODE_EAN8_jfieldId, "SDTBARCODE_EAN8", value); }
        }

        [Register ("SDTBARCODE_I2OF5")]
        public static int SdtbarcodeI2of5
        {
            get { return GetStaticInt(ref SDTBARCODE_I2OF5_jfieldId, "SDTBARCODE_I2OF5"); }
            set { SetStaticInt(ref SDTBARCODE_I2OF5_jfieldId, "SDTBARCODE_I2OF5", value); }
        }

        [Register ("SDTBARCODE_INTELLIMAIL")]
        public static int SdtbarcodeIntellimail
        {
            get { return GetStaticInt(ref SDTBARCODE_INTELLIMAIL_jfieldId, "SDTBARCODE_INTELLIMAIL"); }
            set { SetStaticInt(ref SDTBARCODE_INTELLIMAIL_jfieldId, "SDTBARCODE_INTELLIMAIL", value); }
        }

        [Register ("SDTBARCODE_PATCH_CODE")]
        public static int SdtbarcodePatchCode
        {
            get { return GetStaticInt(ref SDTBARCODE_PATCH_CODE_jfieldId, "SDTBARCODE_PATCH_CODE"); }
            set { SetStaticInt(ref SDTBARCODE_PATCH_CODE_jfieldId, "SDTBARCODE_PATCH_CODE", value); }
        }

        [Register ("SDTBARCODE_PDF417")]
        public static int SdtbarcodePdf417
        {
            get { return GetStaticInt(ref SDTBARCODE_PDF417_jfieldId, "SDTBARCODE_PDF417"); }
            set { SetStaticInt(ref SDTBARCODE_PDF417_jfieldId, "SDTBARCODE_PDF417", value); }
        }

        [Register ("SDTBARCODE_PLUS2")]
        public static int SdtbarcodePlus2
        {
            get { return GetStaticInt(ref SDTBARCODE_PLUS2_jfieldId, "SDTBARCODE_PLUS2"); }
            set { SetStaticInt(ref SDTBARCODE_PLUS2_jfieldId, "SDTBARCODE_PLUS2", value); }
        }

        [Register ("SDTBARCODE_PLUS5")]
        public static int SdtbarcodePlus5
        {
            get { return GetStaticInt(ref SDTBARCODE_PLUS5_jfieldId, "SDTBARCODE_PLUS5"); }
            set { SetStaticInt(ref SDTBARCODE_PLUS5_jfieldId, "SDTBARCODE_PLUS5", value); }
        }

        [Register ("SDTBARCODE_POSTNET")]
        public static int SdtbarcodePostnet
        {
            get { return GetStaticInt(ref SDTBARCODE_POSTNET_jfieldId, "SDTBARCODE_POSTNET"); }
            set { SetStaticInt(ref SDTBARCODE_POSTNET_jfieldId, "SDTBARCODE_POSTNET", value); }
        }

        [Register ("SDTBARCODE_QRCODE")]
        public static int SdtbarcodeQrcode
        {
            get { return GetStaticInt(ref SDTBARCODE_QRCODE_jfieldId, "SDTBARCODE_QRCODE"); }
            set { SetStaticInt(ref SDTBARCODE_QRCODE_jfieldId, "SDTBARCODE_QRCODE", value); }
        }

        [Register ("SDTBARCODE_UNKNOWN")]
        public static int SdtbarcodeUnknown
        {
            get { return GetStaticInt(ref SDTBARCODE_UNKNOWN_jfieldId, "SDTBARCODE_UNKNOWN"); }
            set { SetStaticInt(ref SDTBARCODE_UNKNOWN_jfieldId, "SDTBARCODE_UNKNOWN", value); }
        }

        [Register ("SDTBARCODE_UPCA")]
        public static int SdtbarcodeUpca
        {
            get { return GetStaticInt(ref SDTBARCODE_UPCA_jfieldId, "SDTBARCODE_UPCA"); }
            set { SetStaticInt(ref SDTBARCODE_UPCA_jfieldId, "SDTBARCODE_UPCA", value); }
        }

        [Register ("SDTBARCODE_UPCB")]
        public static int SdtbarcodeUpcb
        {
            get { return GetStaticInt(ref SDTBARCODE_UPCB_jfieldId, "SDTBARCODE_UPCB"); }
            set { SetStaticInt(ref SDTBARCODE_UPCB_jfieldId, "SDTBARCODE_UPCB", value); }
        }

        /// <summary>
        /// Read-direction constants, handled through the same shared accessors as the barcode type
        /// constants above.
        /// </summary>
        [Register ("SDTREADDIRECTION_ALL")]
        public static int SdtreaddirectionAll
        {
            get { return GetStaticInt(ref SDTREADDIRECTION_ALL_jfieldId, "SDTREADDIRECTION_ALL"); }
            set { SetStaticInt(ref SDTREADDIRECTION_ALL_jfieldId, "SDTREADDIRECTION_ALL", value); }
        }

        [Register ("SDTREADDIRECTION_BTT")]
        public static int SdtreaddirectionBtt
        {
            get { return GetStaticInt(ref SDTREADDIRECTION_BTT_jfieldId, "SDTREADDIRECTION_BTT"); }
            set { SetStaticInt(ref SDTREADDIRECTION_BTT_jfieldId, "SDTREADDIRECTION_BTT", value); }
        }

        [Register ("SDTREADDIRECTION_LTR")]
        public static int SdtreaddirectionLtr
        {
            get { return GetStaticInt(ref SDTREADDIRECTION_LTR_jfieldId, "SDTREADDIRECTION_LTR"); }
            set { SetStaticInt(ref SDTREADDIRECTION_LTR_jfieldId, "SDTREADDIRECTION_LTR", value); }
        }

        [Register ("SDTREADDIRECTION_RTL")]
        public static int SdtreaddirectionRtl
        {
            get { return GetStaticInt(ref SDTREADDIRECTION_RTL_jfieldId, "SDTREADDIRECTION_RTL"); }
            set { SetStaticInt(ref SDTREADDIRECTION_RTL_jfieldId, "SDTREADDIRECTION_RTL", value); }
        }

        [Register ("SDTREADDIRECTION_TTB")]
        public static int SdtreaddirectionTtb
        {
            get { return GetStaticInt(ref SDTREADDIRECTION_TTB_jfieldId, "SDTREADDIRECTION_TTB"); }
            set { SetStaticInt(ref SDTREADDIRECTION_TTB_jfieldId, "SDTREADDIRECTION_TTB", value); }
        }

        /// <summary>
        /// FindClass caches the class reference in java_class_handle, so later calls return the
        /// stored handle and skip a new lookup.
        /// </summary>
        internal static IntPtr class_ref
        {
            // Static field access and every method-id lookup in this class go through here, either
            // directly or through ThresholdClass.
            get { return JNIEnv.FindClass("garralia/brc/android/BarcodeReader", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType let every member tell a direct instance of this class
        /// from a managed subclass, which decides between virtual and non-virtual calls.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            // Returns the same reference as class_ref, so non-virtual calls target the method
            // bodies declared by the Java BarcodeReader class.
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            // Every instance method compares this with GetType(); they are equal only for objects
            // whose runtime type is BarcodeReader itself, not a subclass.
            get { return typeof(BarcodeReader); }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says who owns
        /// the incoming reference.
        /// </summary>
        protected BarcodeReader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// JNI signature for a constructor that takes a Context and a String and returns void. Both
        /// the cached id lookup and the subclass creation path use it, so it must agree with the
        /// Java constructor.
        /// </summary>
        const string constructorSignature = "(Landroid/content/Context;Ljava/lang/String;)V";
        [Register (".ctor", constructorSignature, "")]
        public unsafe BarcodeReader(global::Android.Content.Context p0, string p1) : base(
            (IntPtr) 0,
            JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle here means the object is being created around an existing Java
            // instance, so no second Java object may be constructed.
            if (Handle != IntPtr.Zero)
                return;

            // The Java string is a local reference owned by this constructor; the finally block
            // frees it whether or not construction throws.
            var native_p1 = JNIEnv.NewString(p1);
            try
            {
                // Stack-allocated, so the argument block lasts only for this constructor call;
                // both create calls finish inside the try, so that is long enough.
                var args = stackalloc JValue[2];
                // p0 is passed by the Context's existing handle, so unlike p1 it needs no cleanup
                // here.
                args [0] = new JValue(p0);
                args [1] = new JValue(native_p1);

                // A managed subclass needs its own Java peer type, so creation goes through the
                // runtime type and signature; only the exact BarcodeReader type may use the cached
                // constructor id of the bound class.
                if (GetType() != typeof(BarcodeReader))
                {
                    // StartCreateInstance returns a local reference, and TransferLocalRef hands it
                    // to this wrapper, which turns it into its own global reference.
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), constructorSignature, args), JniHandleOwnership.TransferLocalRef);
                    // Start and Finish are separate so that the managed peer holds its handle
                    // before the Java constructor body runs; Finish then runs that constructor
                    // with the same arguments.
                    JNIEnv.FinishCreateInstance(Handle, constructorSignature, args);
                }
                else
                {
                    // Example: the first new BarcodeReader(context, text) finds the id zero and
                    // looks it up, and each later construction of the exact type reuses it.
                    if (id_ctor_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
                        id_ctor_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", constructorSignature);
                    // Same two-step creation as the subclass branch, but it uses the class
                    // reference and cached constructor id of BarcodeReader itself.
                    SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, args);
                }
            }
            finally
            {
                // Freed only after FinishCreateInstance has used the arguments; deleting it
                // earlier would pass a dangling reference to the Java constructor.
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// The delegate is built once and reused so that the runtime keeps one stable callback for
        /// the Java method that is registered.
        /// </summary>
        static Delegate GetGetResultsCountHandler()
        {
            // Wraps n_GetResultsCount in a delegate that the runtime can register for the Java
            // method named in the Register attribute on ResultsCount.
            if (cb_getResultsCount == null)
                cb_getResultsCount = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>) n_GetResultsCount);
            return cb_getResultsCount;
        }

        /// <summary>
        /// Runs when Java calls getResultsCount and the call is routed into managed code; jnienv is
        /// the JNI environment and native__this the Java object.
        /// </summary>
        static int n_GetResultsCount(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the this-reference belongs to the JNI caller and must not be
            // freed by the wrapper.
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual property, so a subclass override runs; the base getter would then
            // take the non-virtual path back to Java.
            return reader.ResultsCount;
        }

        /// <summary>
        /// Each get calls into Java; the count is not stored on the managed side.
        /// </summary>
        public virtual int ResultsCount
        {
            // The third Register argument names GetGetResultsCountHandler, which the runtime uses
            // to obtain the callback delegate for this getter.
            [Register ("getResultsCount", "()I", "GetGetResultsCountHandler")]
            get
            {
                // Looked up once against class_ref and reused by every later call on the
                // exact-type path.
                if (id_getResultsCount == IntPtr.Zero)
                    id_getResultsCount = JNIEnv.GetMethodID(class_ref, "getResultsCount", "()I");

                // When the runtime type is exactly the bound class, a virtual call is enough. For
                // a managed subclass a virtual call would dispatch back into the override and
                // recurse, so the base Java method is called non-virtually instead.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getResultsCount);
                // The method id is looked up again on every non-virtual call rather than cached.
                return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getResultsCount", "()I"));
            }
        }

        /// <summary>
        /// Same lazy delegate pattern as GetGetResultsCountHandler, here for the void finalize
        /// method.
        /// </summary>
        static Delegate GetFinalizeHandler()
        {
            if (cb_finalize == null)
                cb_finalize = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_Finalize);
            return cb_finalize;
        }

        static void n_Finalize(IntPtr jnienv, IntPtr native__this)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual Finalize, so a subclass override runs when Java invokes finalize
            // on the object.
            reader.Finalize();
        }

        /// <summary>
        /// The body only calls the Java finalize method on this object's handle; it neither frees
        /// Handle nor disposes the wrapper.
        /// </summary>
        [Register ("finalize", "()V", "GetFinalizeHandler")]
        public virtual void Finalize()
        {
            if (id_finalize == IntPtr.Zero)
                id_finalize = JNIEnv.GetMethodID(class_ref, "finalize", "()V");

            // Same dispatch rule as ResultsCount: a non-virtual call for subclasses keeps the Java
            // base implementation from re-entering the managed override.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_finalize);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "finalize", "()V"));
        }

        static Delegate GetGetResultAt_IHandler()
        {
            if (cb_getResultAt_I == null)
                cb_getResultAt_I = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, IntPtr>) n_GetResultAt_I);
            return cb_getResultAt_I;
        }

        /// <summary>
        /// p0 arrives as the Java int argument and is passed unchanged to the virtual GetResultAt.
        /// </summary>
        static IntPtr n_GetResultAt_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The result is handed back to Java as a new local reference, which the JNI caller
            // then owns.
            return JNIEnv.ToLocalJniHandle(reader.GetResultAt(p0));
        }

        /// <summary>
        /// p0 is an index into the results of the last read; its valid range is whatever
        /// ResultsCount reports.
        /// </summary>
        [Register ("getResultAt", "(I)Lsdt/brc/android/BarcodeReaderResult;", "GetGetResultAt_IHandler")]
        public virtual unsafe BarcodeReaderResult GetResultAt(int p0)
        {
            // The return type in this signature names the Java result class, and GetMethodID
            // matches on the whole signature, so it must equal the Java method's declared return
            // type exactly.
            if (id_getResultAt_I == IntPtr.Zero)
                id_getResultAt_I = JNIEnv.GetMethodID(class_ref, "getResultAt", "(I)Lsdt/brc/android/BarcodeReaderResult;");

            // One slot for the index, which lives on the stack only for the duration of this call.
            var args = stackalloc JValue[1];
            args [0] = new JValue(p0);

            // Both branches pass the returned local reference with TransferLocalRef, so the
            // wrapper built by GetObject takes ownership of it and no local reference is left in
            // this frame.
            if (GetType() == ThresholdType)
                return Java.Lang.Object.GetObject<BarcodeReaderResult>(JNIEnv.CallObjectMethod(Handle, id_getResultAt_I, args), JniHandleOwnership.TransferLocalRef);
            return Java.Lang.Object.GetObject<BarcodeReaderResult>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getResultAt", "(I)Lsdt/brc/android/BarcodeReaderResult;"), args), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate GetReadRGBBuffer_arrayBIIIHandler()
        {
            if (cb_readRGBBuffer_arrayBIII == null)
                cb_readRGBBuffer_arrayBIII = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_ReadRGBBuffer_arrayBIII);
            return cb_readRGBBuffer_arrayBIII;
        }

        /// <summary>
        /// Parameters mirror readRGBBuffer, a byte array reference and three ints, and are passed
        /// on as they arrive.
        /// </summary>
        static int n_ReadRGBBuffer_arrayBIII(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java array is only borrowed here (DoNotTransfer), so the managed copy must be
            // written back after the call or any changes made by an override would be lost to the
            // Java caller.
            var buffer = (byte[]) JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
            // The override runs on a managed copy of the Java array, not on the Java array itself.
            int result = reader.ReadRGBBuffer(buffer, p1, p2, p3);
            // When buffer is null, the copy back is skipped and the result is still returned.
            if (buffer != null)
                JNIEnv.CopyArray(buffer, native_p0);
            return result;
        }

        /// <summary>
        /// Returns the Java int result unchanged; the meaning of p1 to p3 is defined by the Java
        /// method.
        /// </summary>
        [Register ("readRGBBuffer", "([BIII)I", "GetReadRGBBuffer_arrayBIIIHandler")]
        public virtual unsafe int ReadRGBBuffer(byte[] p0, int p1, int p2, int p3)
        {
            // Cached id for the byte overload; the int overload keeps a separate id because its
            // signature differs.
            if (id_readRGBBuffer_arrayBIII == IntPtr.Zero)
                id_readRGBBuffer_arrayBIII = JNIEnv.GetMethodID(class_ref, "readRGBBuffer", "([BIII)I");

            // The managed array is copied into a fresh Java array for the call, so the Java side
            // never sees the managed memory directly.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                var args = stackalloc JValue[4];
                args [0] = new JValue(native_p0);
                args [1] = new JValue(p1);
                args [2] = new JValue(p2);
                args [3] = new JValue(p3);

                // Example: for a 12-byte p0, a 12-element Java byte array is made and passed here,
                // and after the call returns its 12 bytes are copied back into p0 in the finally
                // block.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_readRGBBuffer_arrayBIII, args);
                return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "readRGBBuffer", "([BIII)I"), args);
            }
            finally
            {
                // If p0 is null, JNIEnv.NewArray yields a null reference and there is nothing to
                // copy back or free, so both steps sit behind this check.
                if (p0 != null)
                {
                    // The Java side may have written into the buffer, so its contents are copied
                    // back into the managed array before the local reference is freed; reversing
                    // these two lines would read from a deleted reference.
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        static Delegate GetReadRGBBufferInt_arrayIIIHandler()
        {
            if (cb_readRGBBufferInt_arrayIII == null)
                cb_readRGBBufferInt_arrayIII = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int, int, int>) n_ReadRGBBufferInt_arrayIII);
            return cb_readRGBBufferInt_arrayIII;
        }

        /// <summary>
        /// Java passes an int array and two ints here, one int fewer than the byte overload.
        /// </summary>
        static int n_ReadRGBBufferInt_arrayIII(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The int buffer is borrowed the same way as in the byte callback and copied back
            // after the override runs.
            var buffer = (int[]) JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(int));
            // Calls the virtual int overload so a subclass override runs with the managed copy.
            int result = reader.ReadRGBBufferInt(buffer, p1, p2);
            if (buffer != null)
                JNIEnv.CopyArray(buffer, native_p0);
            return result;
        }

        [Register ("readRGBBufferInt", "([III)I", "GetReadRGBBufferInt_arrayIIIHandler")]
        public virtual unsafe int ReadRGBBufferInt(int[] p0, int p1, int p2)
        {
            if (id_readRGBBufferInt_arrayIII == IntPtr.Zero)
                id_readRGBBufferInt_arrayIII = JNIEnv.GetMethodID(class_ref, "readRGBBufferInt", "([III)I");

            // As with the byte overload, p0 is copied into a new Java int array for the call, and
            // changes reach p0 only through the copy in the finally block.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                var args = stackalloc JValue[3];
                args [0] = new JValue(native_p0);
                args [1] = new JValue(p1);
                args [2] = new JValue(p2);

                // Either branch returns the Java int unchanged.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_readRGBBufferInt_arrayIII, args);
                return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "readRGBBufferInt", "([III)I"), args);
            }
            finally
            {
                // Same rule as the byte overload: copy back first, then delete, and skip both when
                // the caller passed null.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        static Delegate GetSetActiveScanRectangle_IIIIHandler()
        {
            if (cb_setActiveScanRectangle_IIII == null)
                cb_setActiveScanRectangle_IIII = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int, int, int>) n_SetActiveScanRectangle_IIII);
            return cb_setActiveScanRectangle_IIII;
        }

        /// <summary>
        /// Forwards all four ints, in the same order, to the virtual SetActiveScanRectangle.
        /// </summary>
        static void n_SetActiveScanRectangle_IIII(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            reader.SetActiveScanRectangle(p0, p1, p2, p3);
        }

        /// <summary>
        /// The four ints go to Java in the order given; this wrapper does no range checking.
        /// </summary>
        [Register ("setActiveScanRectangle", "(IIII)V", "GetSetActiveScanRectangle_IIIIHandler")]
        public virtual unsafe void SetActiveScanRectangle(int p0, int p1, int p2, int p3)
        {
            if (id_setActiveScanRectangle_IIII == IntPtr.Zero)
                id_setActiveScanRectangle_IIII = JNIEnv.GetMethodID(class_ref, "setActiveScanRectangle", "(IIII)V");

            var args = stackalloc JValue[4];
            args [0] = new JValue(p0);
            args [1] = new JValue(p1);
            args [2] = new JValue(p2);
            args [3] = new JValue(p3);

            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setActiveScanRectangle_IIII, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setActiveScanRectangle", "(IIII)V"), args);
        }

        static Delegate GetSetCameraSource_ZHandler()
        {
            if (cb_setCameraSource_Z == null)
                cb_setCameraSource_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetCameraSource_Z);
            return cb_setCameraSource_Z;
        }

        /// <summary>
        /// The delegate type declares a managed bool for Java's boolean (Z), so p0 is forwarded as
        /// received.
        /// </summary>
        static void n_SetCameraSource_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            reader.SetCameraSource(p0);
        }

        [Register ("setCameraSource", "(Z)V", "GetSetCameraSource_ZHandler")]
        public virtual unsafe void SetCameraSource(bool p0)
        {
            if (id_setCameraSource_Z == IntPtr.Zero)
                id_setCameraSource_Z = JNIEnv.GetMethodID(class_ref, "setCameraSource", "(Z)V");

            var args = stackalloc JValue[1];
            // The bool is wrapped as a single JNI argument matching the (Z)V signature.
            args [0] = new JValue(p0);

            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setCameraSource_Z, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setCameraSource", "(Z)V"), args);
        }

        static Delegate GetSetExpectedBarcodesCount_IHandler()
        {
            if (cb_setExpectedBarcodesCount_I == null)
                cb_setExpectedBarcodesCount_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>) n_SetExpectedBarcodesCount_I);
            return cb_setExpectedBarcodesCount_I;
        }

        /// <summary>
        /// Forwards the int count to the virtual setter; zero and negative values pass through
        /// unchanged.
        /// </summary>
        static void n_SetExpectedBarcodesCount_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            reader.SetExpectedBarcodesCount(p0);
        }

        [Register ("setExpectedBarcodesCount", "(I)V", "GetSetExpectedBarcodesCount_IHandler")]
        public virtual unsafe void SetExpectedBarcodesCount(int p0)
        {
            if (id_setExpectedBarcodesCount_I == IntPtr.Zero)
                id_setExpectedBarcodesCount_I = JNIEnv.GetMethodID(class_ref, "setExpectedBarcodesCount", "(I)V");

            var args = stackalloc JValue[1];
            // p0 is not checked here, so any int, including zero or a negative number, goes to
            // Java as given.
            args [0] = new JValue(p0);

            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setExpectedBarcodesCount_I, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setExpectedBarcodesCount", "(I)V"), args);
        }

        static Delegate GetSetLicenseUpgradeKey_Ljava_lang_String_Handler()
        {
            if (cb_setLicenseUpgradeKey_Ljava_lang_String_ == null)
                cb_setLicenseUpgradeKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetLicenseUpgradeKey_Ljava_lang_String_);
            return cb_setLicenseUpgradeKey_Ljava_lang_String_;
        }

        static void n_SetLicenseUpgradeKey_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The string is borrowed, not owned, so DoNotTransfer leaves its reference alone.
            string key = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // Forwards the managed string; the borrowed Java reference is not kept after this
            // call.
            reader.SetLicenseUpgradeKey(key);
        }

        [Register ("setLicenseUpgradeKey", "(Ljava/lang/String;)V", "GetSetLicenseUpgradeKey_Ljava_lang_String_Handler")]
        public virtual unsafe void SetLicenseUpgradeKey(string p0)
        {
            // Looked up once by exact name and signature, like the other setters.
            if (id_setLicenseUpgradeKey_Ljava_lang_String_ == IntPtr.Zero)
                id_setLicenseUpgradeKey_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "setLicenseUpgradeKey", "(Ljava/lang/String;)V");

            // The key becomes a Java string only for the length of the call and is always deleted
            // in the finally block.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                // One slot holding the local string reference made above, which stays valid until
                // the finally block deletes it.
                var args = stackalloc JValue[1];
                args [0] = new JValue(native_p0);

                if (GetType() == ThresholdType)
                    JNIEnv.CallVoidMethod(Handle, id_setLicenseUpgradeKey_Ljava_lang_String_, args);
                else
                    JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setLicenseUpgradeKey", "(Ljava/lang/String;)V"), args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate GetSetReadInputDirections_JHandler()
        {
            if (cb_setReadInputDirections_J == null)
                cb_setReadInputDirections_J = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long>) n_SetReadInputDirections_J);
            return cb_setReadInputDirections_J;
        }

        static void n_SetReadInputDirections_J(IntPtr jnienv, IntPtr native__this, long p0)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The long arrives and is forwarded unchanged; it is never narrowed to int.
            reader.SetReadInputDirections(p0);
        }

        /// <summary>
        /// Takes a Java long ("J") while the direction constants are ints, so int flags widen into
        /// the long without loss.
        /// </summary>
        [Register ("setReadInputDirections", "(J)V", "GetSetReadInputDirections_JHandler")]
        public virtual unsafe void SetReadInputDirections(long p0)
        {
            if (id_setReadInputDirections_J == IntPtr.Zero)
                id_setReadInputDirections_J = JNIEnv.GetMethodID(class_ref, "setReadInputDirections", "(J)V");

            // Example: SetReadInputDirections(SdtreaddirectionAll) widens that int to long
            // implicitly, so Java receives the same number as its J argument.
            var args = stackalloc JValue[1];
            args [0] = new JValue(p0);

            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setReadInputDirections_J, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setReadInputDirections", "(J)V"), args);
        }

        static Delegate GetSetReadInputTypes_JHandler()
        {
            if (cb_setReadInputTypes_J == null)
                cb_setReadInputTypes_J = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long>) n_SetReadInputTypes_J);
            return cb_setReadInputTypes_J;
        }

        static void n_SetReadInputTypes_J(IntPtr jnienv, IntPtr native__this, long p0)
        {
            var reader = Java.Lang.Object.GetObject<BarcodeReader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards the long type value unchanged to the virtual SetReadInputTypes, which a
            // subclass may override.
            reader.SetReadInputTypes(p0);
        }

        /// <summary>
        /// Takes a long like SetReadInputDirections; the int type constants widen into it.
        /// </summary>
        [Register ("setReadInputTypes", "(J)V", "GetSetReadInputTypes_JHandler")]
        public virtual unsafe void SetReadInputTypes(long p0)
        {
            if (id_setReadInputTypes_J == IntPtr.Zero)
                id_setReadInputTypes_J = JNIEnv.GetMethodID(class_ref, "setReadInputTypes", "(J)V");

            // The single long fills one slot, matching the (J)V signature.
            var args = stackalloc JValue[1];
            args [0] = new JValue(p0);

            // Same virtual or non-virtual choice as the directions setter, with its own cached id
            // and delegate.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setReadInputTypes_J, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setReadInputTypes", "(J)V"), args);
        }
    }
}
