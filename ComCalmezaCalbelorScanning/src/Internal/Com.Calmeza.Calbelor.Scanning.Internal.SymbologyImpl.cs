/*
 * Wraps a Java SymbologyImpl object so C# code can use it as ISymbology, on top of the
 * SettingGroupImpl binding. Each constructor builds the Java object through JNI and binds the new
 * reference to this instance with SetHandle, unless a handle is already set. The Java class
 * reference and each constructor's method ID are looked up once and then kept in static fields
 * shared by every instance. When a C# subclass is being constructed, creation goes through the
 * subclass's runtime type and a signature string instead of this class's cached constructor ID.
 */
using System;
using Android.Runtime;
using Com.Calmeza.Calbelor.Scanning.Api;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SymbologyImpl']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SymbologyImpl", DoNotGenerateAcw=true)]
	public class SymbologyImpl : global::Com.Calmeza.Calbelor.Scanning.Internal.SettingGroupImpl, global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology {
		/// <summary>
		/// Cache for the Java class handle; it stays IntPtr.Zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing the field by ref lets FindClass fill the cache on first use and reuse it
				// on later reads.
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SymbologyImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the base binding this class's Java class and managed type; both name SymbologyImpl
		/// itself, never a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (SymbologyImpl); }
		}
		/// <summary>
		/// Used when wrapping a Java reference that already exists; transfer says whether this
		/// wrapper takes over that reference.
		/// </summary>
		protected SymbologyImpl(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Cached method ID for the (long, String, String) constructor, resolved on the first
		/// direct construction.
		/// </summary>
		static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SymbologyImpl']/constructor[@name='SymbologyImpl' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SymbologyImpl (long p0, string p1, string p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call may already have bound a Java object, and in that case no second one
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference, which the finally block releases whether
			// or not construction throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The argument order must match the signature: the long first, then the two
				// strings.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// A C# subclass needs its own Java peer class, so the object is created from the
				// runtime type and the signature string rather than from this class's cached
				// constructor ID.
				if (GetType () != typeof (SymbologyImpl)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;)V", __args);
					return;
				}
				if (id_ctor_JLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_JLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;)V");
				// TransferLocalRef hands the new local reference to this wrapper, and
				// FinishCreateInstance then runs the Java constructor on it with the same
				// arguments.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// By this point the Java constructor has run with these strings, so the temporary
				// local references are no longer needed.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Same steps as the three-argument constructor, with one more string argument and its own
		/// cached method ID.
		/// </summary>
		static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SymbologyImpl']/constructor[@name='SymbologyImpl' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SymbologyImpl (long p0, string p1, string p2, string p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				if (GetType () != typeof (SymbologyImpl)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
					return;
				}
				if (id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_api_Symbology_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SymbologyImpl']/constructor[@name='SymbologyImpl' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.api.Symbology']]"
		[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)V", "")]
		public unsafe SymbologyImpl (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The ISymbology argument is passed through JValue as it is, and no string references
			// are made here, so this constructor needs no try/finally.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () != typeof (SymbologyImpl)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/calmeza/calbelor/scanning/api/Symbology;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/calmeza/calbelor/scanning/api/Symbology;)V", __args);
				return;
			}
			if (id_ctor_Lcom_calmeza_calbelor_scanning_api_Symbology_ == IntPtr.Zero)
				id_ctor_Lcom_calmeza_calbelor_scanning_api_Symbology_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_Symbology_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_Symbology_, __args);
		}

	}
}
