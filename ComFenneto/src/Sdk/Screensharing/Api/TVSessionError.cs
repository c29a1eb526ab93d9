/*
 * Exposes the constants of a Java enum of session errors as static properties, along with the
 * enum's valueOf and values methods. Each property resolves its static field ID once, then on
 * every access reads the field through JNI and wraps the returned reference, so the caller gets a
 * managed wrapper for the Java constant. ValueOf maps a constant's name to that constant, and
 * Values returns all constants. All these members call through the class reference that class_ref
 * resolves once and then keeps.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenneto.Sdk.Screensharing.Api {
	/// <java-name>
	/// com/teamviewer/sdk/screensharing/api/TVSessionError
	/// </java-name>
	[global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionError", DoNotGenerateAcw=true)]
	public sealed class TVSessionError : global::Java.Lang.Enum {

		/// <summary>
		/// Field ID for the CONFIGURATION_ID_NONEXISTENT constant; it stays zero until the first
		/// read of ConfigurationIdNonexistent resolves it.
		/// </summary>
		static IntPtr CONFIGURATION_ID_NONEXISTENT_jfieldId;

		/// <summary>
		/// <para>An invalid configuration ID has been entered. </para>
		/// </summary>
		/// <java-name>
		/// CONFIGURATION_ID_NONEXISTENT
		/// </java-name>
		[global::Android.Runtime.Register ("CONFIGURATION_ID_NONEXISTENT")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError ConfigurationIdNonexistent {
			get {
				// JNI finds the field by its name and its type signature, and both must match the
				// Java declaration exactly.
				if (CONFIGURATION_ID_NONEXISTENT_jfieldId == IntPtr.Zero)
					CONFIGURATION_ID_NONEXISTENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONFIGURATION_ID_NONEXISTENT", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				// The static field is read again on every access; only the field ID is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONFIGURATION_ID_NONEXISTENT_jfieldId);
				// TransferLocalRef lets the wrapper take over the local reference that
				// GetStaticObjectField returned, so nothing is left to delete.
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CONFIGURATION_INVALID_jfieldId;

		/// <summary>
		/// <para>Something in the configuration does not work (for example doesn't exist or does not belong to the account). </para>
		/// </summary>
		/// <java-name>
		/// CONFIGURATION_INVALID
		/// </java-name>
		[global::Android.Runtime.Register ("CONFIGURATION_INVALID")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError ConfigurationInvalid {
			get {
				// Resolves this constant's field ID lazily, the same way as
				// ConfigurationIdNonexistent.
				if (CONFIGURATION_INVALID_jfieldId == IntPtr.Zero)
					CONFIGURATION_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONFIGURATION_INVALID", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONFIGURATION_INVALID_jfieldId);
				// Wraps the constant with TransferLocalRef, the same way as the other constant
				// properties.
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr INTERNAL_ERROR_jfieldId;

		/// <summary>
		/// <para>Internal error happened. Please contact the TeamViewer support for further assistance.</para>
		/// </summary>
		/// <java-name>
		/// INTERNAL_ERROR
		/// </java-name>
		[global::Android.Runtime.Register ("INTERNAL_ERROR")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError InternalError {
			get {
				// Each constant keeps its own field-ID slot, so looking up one constant doesn't
				// resolve the others.
				if (INTERNAL_ERROR_jfieldId == IntPtr.Zero)
					INTERNAL_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTERNAL_ERROR", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTERNAL_ERROR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SERVICE_CASE_GENERATION_FAILED_jfieldId;

		/// <summary>
		/// <para>The service case was not generated properly. </para>
		/// </summary>
		/// <java-name>
		/// SERVICE_CASE_GENERATION_FAILED
		/// </java-name>
		[global::Android.Runtime.Register ("SERVICE_CASE_GENERATION_FAILED")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError ServiceCaseGenerationFailed {
			get {
				// The name string here must equal the Java constant's name exactly.
				if (SERVICE_CASE_GENERATION_FAILED_jfieldId == IntPtr.Zero)
					SERVICE_CASE_GENERATION_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_CASE_GENERATION_FAILED", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SERVICE_CASE_GENERATION_FAILED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SESSIONCODE_CLOSED_jfieldId;

		/// <summary>
		/// <para>The TeamViewer account associated with the entered session code has been closed. </para>
		/// </summary>
		/// <java-name>
		/// SESSIONCODE_CLOSED
		/// </java-name>
		[global::Android.Runtime.Register ("SESSIONCODE_CLOSED")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError SessioncodeClosed {
			get {
				// Resolves this constant's field ID on first access, like the other constants.
				if (SESSIONCODE_CLOSED_jfieldId == IntPtr.Zero)
					SESSIONCODE_CLOSED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSIONCODE_CLOSED", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSIONCODE_CLOSED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SESSIONCODE_EXPIRED_jfieldId;

		/// <summary>
		/// <para>The entered session code has expired. </para>
		/// </summary>
		/// <java-name>
		/// SESSIONCODE_EXPIRED
		/// </java-name>
		[global::Android.Runtime.Register ("SESSIONCODE_EXPIRED")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError SessioncodeExpired {
			get {
				// The type signature names the enum class itself, because the constant is an
				// instance of that class.
				if (SESSIONCODE_EXPIRED_jfieldId == IntPtr.Zero)
					SESSIONCODE_EXPIRED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSIONCODE_EXPIRED", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSIONCODE_EXPIRED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SESSIONCODE_INVALID_jfieldId;

		/// <summary>
		/// <para>An invalid session code has been entered. 
		///  A session code with an incorrect length (only codes with 9 characters inlcuding the empty spaces are correct), 
		///  contains characters outside of the set "0123456789" and " " (empty space) as well as an empty string will result 
		///  in in this error code being sent to the callback. </para>
		/// </summary>
		/// <java-name>
		/// SESSIONCODE_INVALID
		/// </java-name>
		[global::Android.Runtime.Register ("SESSIONCODE_INVALID")]
		public static global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError SessioncodeInvalid {
			get {
				// Resolves this constant's field ID on first access, the same way as the constants
				// above.
				if (SESSIONCODE_INVALID_jfieldId == IntPtr.Zero)
					SESSIONCODE_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SESSIONCODE_INVALID", "Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SESSIONCODE_INVALID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Declared after the constant properties that use it; its place among the static members
		/// doesn't change how it works.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionError", ref java_class_handle);
			}
		}

		/// <summary>
		/// Returns the class reference resolved through class_ref, so it resolves the class only
		/// once.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TVSessionError); }
		}

		/// <summary>
		/// GetObject uses this constructor to wrap the constant references returned by the
		/// properties and by ValueOf and Values.
		/// </summary>
		internal TVSessionError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVSessionError;", "")]
		public static unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError ValueOf (string p0)
		{
			// valueOf is a static Java method, so it is looked up with GetStaticMethodID and
			// called on class_ref, not on an instance.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Java's valueOf matches a constant's name exactly and case-sensitively:
				// "SESSIONCODE_EXPIRED" yields SessioncodeExpired, while "SessioncodeExpired"
				// matches nothing and the Java call throws.
				global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError __rsval = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rsval;
			} finally {
				// Deletes the name's local reference even when valueOf throws because no constant
				// matched.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[global::Android.Runtime.Register ("values", "()[Lcom/teamviewer/sdk/screensharing/api/TVSessionError;", "")]
		public static unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/teamviewer/sdk/screensharing/api/TVSessionError;");
			// GetArray copies the Java array into a managed array of wrappers; Java's values()
			// lists the constants in declaration order and returns a new array on each call, so
			// changing the result doesn't affect later calls.
			return (global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError));
		}
	}
}
