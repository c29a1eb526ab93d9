/*
 * Exposes the static methods of one Java helper class to C#. They cover lookups of settings,
 * setting groups, symbologies, statuses and scan errors by a long id, full lists of settings,
 * groups and symbologies, string encoding and decoding, an equality test, and building or
 * resolving service intents. Each member follows the same path: get the class reference through
 * class_ref, look up its JNI method ID on the first call and cache it in a static field, pack the
 * arguments into a stack-allocated JValue array, call the static Java method, and wrap the
 * returned local reference in a managed object that takes ownership of it. No instance state is
 * involved; only the cached class handle and method IDs persist between calls.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/Utilities", DoNotGenerateAcw=true)]
	public class Utilities : global::Java.Lang.Object {

		/// <summary>
		/// Holds the cached JNI class reference that FindClass fills on first use. Once it is
		/// non-zero, later reads of class_ref skip the class search.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every static call below reads this getter, so the class is normally looked up only once
		/// even though each member asks for it again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/Utilities", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java.Lang.Object uses ThresholdClass and ThresholdType to tell this bound type apart
		/// from a managed subclass; returning Utilities here marks this class as that boundary.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Utilities); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
		/// over the reference or leaves it with the caller.
		/// </summary>
		protected Utilities (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{}

		/// <summary>
		/// Cached method ID of the no-argument Java constructor, needed only when Utilities itself
		/// (not a subclass) is being created.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/constructor[@name='Utilities' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Utilities ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and this managed peer is
			// being attached to it, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own type so
			// Java sees the subclass rather than plain Utilities; both steps use the "()V"
			// signature of the parameterless constructor.
			if (GetType () != typeof (Utilities)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// For plain Utilities, cache the <init> ID, allocate the Java object, take ownership
			// of its local reference, then finish construction.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Each id_ field caches one JNI method ID, and zero means it has not been looked up yet.
		/// For example, a first GetSymbology(5) call looks the ID up and stores it, and a later
		/// GetSymbology(7) call reuses it. Two threads making the first call together may both do
		/// the lookup, and both get the same ID.
		/// </summary>
		static IntPtr id_getAllSettingGroups;
		public static unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> AllSettingGroups {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getAllSettingGroups' and count(parameter)=0]"
			[Register ("getAllSettingGroups", "()Ljava/util/List;", "GetGetAllSettingGroupsHandler")]
			get {
				// Each read calls into Java again, because the list itself is not kept on the
				// managed side.
				if (id_getAllSettingGroups == IntPtr.Zero)
					id_getAllSettingGroups = JNIEnv.GetStaticMethodID (class_ref, "getAllSettingGroups", "()Ljava/util/List;");
				// TransferLocalRef hands the returned local reference to the JavaList wrapper,
				// which then owns it; items are exposed as ISettingGroup when read.
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAllSettingGroups), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getAllSettings;
		public static unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> AllSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getAllSettings' and count(parameter)=0]"
			[Register ("getAllSettings", "()Ljava/util/List;", "GetGetAllSettingsHandler")]
			get {
				if (id_getAllSettings == IntPtr.Zero)
					id_getAllSettings = JNIEnv.GetStaticMethodID (class_ref, "getAllSettings", "()Ljava/util/List;");
				// Follows the same pattern as AllSettingGroups; only the element type used to wrap
				// items differs, since the Java method returns a plain java.util.List either way.
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAllSettings), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getAllSymbologies;
		public static unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> AllSymbologies {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getAllSymbologies' and count(parameter)=0]"
			[Register ("getAllSymbologies", "()Ljava/util/List;", "GetGetAllSymbologiesHandler")]
			get {
				if (id_getAllSymbologies == IntPtr.Zero)
					id_getAllSymbologies = JNIEnv.GetStaticMethodID (class_ref, "getAllSymbologies", "()Ljava/util/List;");
				// Follows the same pattern again, with items wrapped as ISymbology.
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAllSymbologies), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getScanServiceIntent;
		public static unsafe global::Android.Content.Intent ScanServiceIntent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getScanServiceIntent' and count(parameter)=0]"
			[Register ("getScanServiceIntent", "()Landroid/content/Intent;", "GetGetScanServiceIntentHandler")]
			get {
				// Takes no arguments, so no JValue array is needed and the static call goes out
				// with the class and method ID only.
				if (id_getScanServiceIntent == IntPtr.Zero)
					id_getScanServiceIntent = JNIEnv.GetStaticMethodID (class_ref, "getScanServiceIntent", "()Landroid/content/Intent;");
				// GetObject wraps the returned Intent as a managed Android.Content.Intent and
				// takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getScanServiceIntent), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_decodeString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='decodeString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("decodeString", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string DecodeString (string p0)
		{
			// Passes p0 to the Java decodeString and returns its result; the transformation itself
			// happens in Java.
			if (id_decodeString_Ljava_lang_String_ == IntPtr.Zero)
				id_decodeString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "decodeString", "(Ljava/lang/String;)Ljava/lang/String;");
			// NewString creates a Java string as a local reference that this method owns. The
			// finally block deletes it whether or not the call throws, so repeated calls do not
			// fill the JNI local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetString turns the Java result into a managed string and, with
				// TransferLocalRef, releases the result's local reference as well.
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_decodeString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_encodeString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='encodeString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("encodeString", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string EncodeString (string p0)
		{
			// This is the same round trip as DecodeString, but it targets the Java encodeString
			// with the same String-to-String signature.
			if (id_encodeString_Ljava_lang_String_ == IntPtr.Zero)
				id_encodeString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "encodeString", "(Ljava/lang/String;)Ljava/lang/String;");
			// As in DecodeString, this local string reference must be deleted in the finally block
			// below, or each call would leak one JNI local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_encodeString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_eq_Ljava_lang_Object_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='eq' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Object']]"
		[Register ("eq", "(Ljava/lang/Object;Ljava/lang/Object;)Z", "")]
		public static unsafe bool Eq (global::Java.Lang.Object p0, global::Java.Lang.Object p1)
		{
			// Unlike the string methods, both arguments are existing wrappers whose handles go
			// straight into the JValue array. No local reference is created here, so no
			// try/finally cleanup is needed.
			if (id_eq_Ljava_lang_Object_Ljava_lang_Object_ == IntPtr.Zero)
				id_eq_Ljava_lang_Object_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "eq", "(Ljava/lang/Object;Ljava/lang/Object;)Z");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The Java boolean comes back directly as a C# bool; the comparison rule itself lives
			// in the Java eq method.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_eq_Ljava_lang_Object_Ljava_lang_Object_, __args);
			return __ret;
		}

		static IntPtr id_getScanError_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getScanError' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getScanError", "(J)Lcom/calmeza/calbelor/scanning/api/ScanError;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Api.IScanError GetScanError (long p0)
		{
			// The id is passed as a JNI long ("J"), so the full 64-bit value reaches Java.
			if (id_getScanError_J == IntPtr.Zero)
				id_getScanError_J = JNIEnv.GetStaticMethodID (class_ref, "getScanError", "(J)Lcom/calmeza/calbelor/scanning/api/ScanError;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The result type is the IScanError interface, so GetObject wraps the Java object
			// through the invoker registered for that interface.
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getScanError_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_getSetting_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getSetting' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSetting", "(J)Lcom/calmeza/calbelor/scanning/internal/SettingImpl;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl GetSetting (long p0)
		{
			// Unlike the other lookups, this one returns the concrete SettingImpl class rather
			// than an interface, matching the Java return type in the signature.
			if (id_getSetting_J == IntPtr.Zero)
				id_getSetting_J = JNIEnv.GetStaticMethodID (class_ref, "getSetting", "(J)Lcom/calmeza/calbelor/scanning/internal/SettingImpl;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSetting_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_getSettingGroup_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getSettingGroup' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSettingGroup", "(J)Lcom/calmeza/calbelor/scanning/api/SettingGroup;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup GetSettingGroup (long p0)
		{
			// Same lookup pattern as GetSetting, but the result is wrapped as the ISettingGroup
			// interface.
			if (id_getSettingGroup_J == IntPtr.Zero)
				id_getSettingGroup_J = JNIEnv.GetStaticMethodID (class_ref, "getSettingGroup", "(J)Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSettingGroup_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_getStatus_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getStatus' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getStatus", "(J)Lcom/calmeza/calbelor/scanning/internal/StatusImpl;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.StatusImpl GetStatus (long p0)
		{
			// Returns the concrete StatusImpl class for the given long id, wrapped through
			// GetObject.
			if (id_getStatus_J == IntPtr.Zero)
				id_getStatus_J = JNIEnv.GetStaticMethodID (class_ref, "getStatus", "(J)Lcom/calmeza/calbelor/scanning/internal/StatusImpl;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StatusImpl> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getStatus_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_getStatusImpl_Lcom_calmeza_calbelor_scanning_internal_Status_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getStatusImpl' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.Status']]"
		[Register ("getStatusImpl", "(Lcom/calmeza/calbelor/scanning/internal/Status;)Lcom/calmeza/calbelor/scanning/internal/StatusImpl;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.StatusImpl GetStatusImpl (global::Com.Calmeza.Calbelor.Scanning.Internal.IStatus p0)
		{
			// Converts from the interface view to the class view: the argument goes to Java typed
			// as the Status interface, and the result is wrapped as the StatusImpl class.
			if (id_getStatusImpl_Lcom_calmeza_calbelor_scanning_internal_Status_ == IntPtr.Zero)
				id_getStatusImpl_Lcom_calmeza_calbelor_scanning_internal_Status_ = JNIEnv.GetStaticMethodID (class_ref, "getStatusImpl", "(Lcom/calmeza/calbelor/scanning/internal/Status;)Lcom/calmeza/calbelor/scanning/internal/StatusImpl;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Calmeza.Calbelor.Scanning.Internal.StatusImpl __ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StatusImpl> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getStatusImpl_Lcom_calmeza_calbelor_scanning_internal_Status_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static IntPtr id_getSymbology_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='getSymbology' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getSymbology", "(J)Lcom/calmeza/calbelor/scanning/api/Symbology;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology GetSymbology (long p0)
		{
			// Returns the symbology for a long id, wrapped as the ISymbology interface.
			if (id_getSymbology_J == IntPtr.Zero)
				id_getSymbology_J = JNIEnv.GetStaticMethodID (class_ref, "getSymbology", "(J)Lcom/calmeza/calbelor/scanning/api/Symbology;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSymbology_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_makeScanStatus_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='makeScanStatus' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("makeScanStatus", "(Landroid/content/Intent;)Lcom/calmeza/calbelor/scanning/api/ScanStatus;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus MakeScanStatus (global::Android.Content.Intent p0)
		{
			// Passes the Intent's handle to Java, which builds a ScanStatus from it; the result is
			// wrapped as IScanStatus.
			if (id_makeScanStatus_Landroid_content_Intent_ == IntPtr.Zero)
				id_makeScanStatus_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "makeScanStatus", "(Landroid/content/Intent;)Lcom/calmeza/calbelor/scanning/api/ScanStatus;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus __ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus> (JNIEnv.CallStaticObjectMethod  (class_ref, id_makeScanStatus_Landroid_content_Intent_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static IntPtr id_resolveService_Landroid_content_Context_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='Utilities']/method[@name='resolveService' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("resolveService", "(Landroid/content/Context;Landroid/content/Intent;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent ResolveService (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			// Both the Context and the Intent are passed as their Java handles in a two-slot
			// JValue array, in the order the signature declares.
			if (id_resolveService_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_resolveService_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "resolveService", "(Landroid/content/Context;Landroid/content/Intent;)Landroid/content/Intent;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The Intent that Java returns is wrapped anew through GetObject, and the wrapper owns
			// its local reference.
			global::Android.Content.Intent __ret = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_resolveService_Landroid_content_Context_Landroid_content_Intent_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

	}
}
