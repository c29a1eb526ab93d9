/*
 * Exposes the static ScanError constants of a Java nested class to C# as read-only IScanError
 * properties. When the type initializes, it resolves the Java class once into class_ref. Each
 * property resolves and caches its own JNI field ID on its first read. On every read it then
 * fetches the static field's current value and wraps the returned local reference in a managed
 * object. Only field IDs are cached, never values, so each access crosses into Java; the obsolete
 * subclass at the end offers the same properties under a second name.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	/// <summary>
	/// The Register name is the JNI form of a nested class: slashes between packages and a dollar
	/// sign before the inner class. It must match the Java class exactly for the lookup below and
	/// for type mapping.
	/// </summary>
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Constants$ScanErrors")]
	public abstract class ConstantsScanErrors
	{
		/// <summary>
		/// Assigned by the static initializer before any property here is read, so the class lookup
		/// happens once and every getter in this type passes the same handle to its field lookup
		/// and field read.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/Constants$ScanErrors");

		/// <summary>
		/// JNI field ID for ERROR_CONNECT_FAILED. IntPtr.Zero means it is not resolved yet; the
		/// first read of ErrorConnectFailed fills it, and later reads reuse it.
		/// </summary>
		static IntPtr ERROR_CONNECT_FAILED_jfieldId;

		[Register ("ERROR_CONNECT_FAILED")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorConnectFailed {
			get {
				// Example: the first read finds IntPtr.Zero and looks the ID up; a second read
				// finds the stored ID and goes straight to the field read. No lock guards this
				// check, so two threads can both perform the lookup, each storing the same ID.
				if (ERROR_CONNECT_FAILED_jfieldId == IntPtr.Zero) {
					// Both the field name and the JNI signature must match the Java declaration.
					// The signature names the Java type ScanError, which the getter then exposes
					// as IScanError.
					ERROR_CONNECT_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CONNECT_FAILED", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				// Reads the value at call time, so a change to the Java static field shows on the
				// next read. The result is a local reference.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_CONNECT_FAILED_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, which releases it, so
				// repeated reads do not pile up local references. A null Java field gives
				// IntPtr.Zero here and a null result.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_GENERIC_jfieldId;

		[Register ("ERROR_GENERIC")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorGeneric {
			get {
				if (ERROR_GENERIC_jfieldId == IntPtr.Zero) {
					// To add a constant, copy the whole triple: an ID field, a Register attribute
					// with the Java name, and a getter that uses that same ID field in both the
					// check and the lookup.
					ERROR_GENERIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_GENERIC", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_GENERIC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_HARDWARE_jfieldId;

		[Register ("ERROR_HARDWARE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorHardware {
			get {
				if (ERROR_HARDWARE_jfieldId == IntPtr.Zero) {
					// Because each property defers its own lookup, a misspelt name or signature
					// here fails only when ErrorHardware is first read, not when the type loads.
					ERROR_HARDWARE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_HARDWARE", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_HARDWARE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_ILLEGAL_VALUE_jfieldId;

		[Register ("ERROR_ILLEGAL_VALUE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorIllegalValue {
			get {
				if (ERROR_ILLEGAL_VALUE_jfieldId == IntPtr.Zero) {
					// ErrorIllegalValue and ErrorIllegalValueType each keep their own ID field. If
					// both getters pointed at one field, whichever was read second would return
					// the other's constant.
					ERROR_ILLEGAL_VALUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_ILLEGAL_VALUE", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_ILLEGAL_VALUE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_ILLEGAL_VALUE_TYPE_jfieldId;

		[Register ("ERROR_ILLEGAL_VALUE_TYPE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorIllegalValueType {
			get {
				if (ERROR_ILLEGAL_VALUE_TYPE_jfieldId == IntPtr.Zero) {
					ERROR_ILLEGAL_VALUE_TYPE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_ILLEGAL_VALUE_TYPE", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_ILLEGAL_VALUE_TYPE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_NOT_CONNECTED_jfieldId;

		[Register ("ERROR_NOT_CONNECTED")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorNotConnected {
			get {
				if (ERROR_NOT_CONNECTED_jfieldId == IntPtr.Zero) {
					ERROR_NOT_CONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NOT_CONNECTED", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_NOT_CONNECTED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_NOT_SUPPORTED_jfieldId;

		[Register ("ERROR_NOT_SUPPORTED")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorNotSupported {
			get {
				if (ERROR_NOT_SUPPORTED_jfieldId == IntPtr.Zero) {
					ERROR_NOT_SUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NOT_SUPPORTED", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_NOT_SUPPORTED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_NO_SCANNER_jfieldId;

		[Register ("ERROR_NO_SCANNER")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorNoScanner {
			get {
				if (ERROR_NO_SCANNER_jfieldId == IntPtr.Zero) {
					ERROR_NO_SCANNER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NO_SCANNER", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_NO_SCANNER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_NO_SERVICE_jfieldId;

		[Register ("ERROR_NO_SERVICE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorNoService {
			get {
				if (ERROR_NO_SERVICE_jfieldId == IntPtr.Zero) {
					ERROR_NO_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_NO_SERVICE", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_NO_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_SCANNER_DISABLED_jfieldId;

		[Register ("ERROR_SCANNER_DISABLED")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorScannerDisabled {
			get {
				if (ERROR_SCANNER_DISABLED_jfieldId == IntPtr.Zero) {
					ERROR_SCANNER_DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_SCANNER_DISABLED", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_SCANNER_DISABLED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_UNKNOWN_GROUP_jfieldId;

		[Register ("ERROR_UNKNOWN_GROUP")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorUnknownGroup {
			get {
				if (ERROR_UNKNOWN_GROUP_jfieldId == IntPtr.Zero) {
					ERROR_UNKNOWN_GROUP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_UNKNOWN_GROUP", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_UNKNOWN_GROUP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ERROR_UNKNOWN_SETTING_jfieldId;

		[Register ("ERROR_UNKNOWN_SETTING")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.IScanError ErrorUnknownSetting {
			get {
				if (ERROR_UNKNOWN_SETTING_jfieldId == IntPtr.Zero) {
					ERROR_UNKNOWN_SETTING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_UNKNOWN_SETTING", "Lcom/calmeza/calbelor/scanning/api/ScanError;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_UNKNOWN_SETTING_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Together with abstract, the internal constructor stops code outside this assembly from
		/// creating or deriving from the class, so it serves only as a holder for the static
		/// properties.
		/// </summary>
		internal ConstantsScanErrors ()
		{
		}
	}

	/// <summary>
	/// Static members are inherited by name, so ConstantsScanErrorsConsts.ErrorGeneric reads the
	/// same Java field, through the same cached ID, as ConstantsScanErrors.ErrorGeneric.
	/// </summary>
	[Obsolete ("Use the 'ConstantsScanErrors' type. This type will be removed in a future release.")]
	public abstract class ConstantsScanErrorsConsts : global::Com.Calmeza.Calbelor.Scanning.Api.ConstantsScanErrors
	{

		/// <summary>
		/// With a private constructor this alias can be neither instantiated nor derived from; it
		/// is used only through its inherited static properties.
		/// </summary>
		private ConstantsScanErrorsConsts ()
		{
		}
	}
}
