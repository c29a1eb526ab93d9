/*
 * Maps the static Setting constants of a Java nested class onto C# properties, 21 in all.
 * CaptureMode is typed ISettingChoice; the rest are ISetting. The class handle is resolved once
 * when the type initializes. Each property resolves its own JNI field ID on its first read, then
 * caches it, and on every read fetches the Java field's current value and wraps the local
 * reference it gets back. Nothing but the IDs is cached, so a property read always costs a JNI
 * call.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	/// <summary>
	/// The dollar sign marks Settings as nested inside the Java Constants class. This string must
	/// match the Java binary name, or type mapping and the lookup below fail.
	/// </summary>
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Constants$Settings")]
	public abstract class ConstantsSettings
	{
		/// <summary>
		/// Set by the static initializer and reused by all 21 getters, so the Java class is located
		/// once for this type rather than once per property.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/Constants$Settings");

		/// <summary>
		/// ID cache for CAPTURE_MODE; it stays IntPtr.Zero until CaptureMode is first read.
		/// </summary>
		static IntPtr CAPTURE_MODE_jfieldId;

		[Register ("CAPTURE_MODE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingChoice CaptureMode {
			get {
				if (CAPTURE_MODE_jfieldId == IntPtr.Zero) {
					// Unlike every other field here, this signature names the nested Java type
					// Setting$Choice. The getter therefore asks for ISettingChoice, and the
					// signature, the generic argument and the property type must be changed
					// together.
					CAPTURE_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE_MODE", "Lcom/calmeza/calbelor/scanning/api/Setting$Choice;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAPTURE_MODE_jfieldId);
				// TransferLocalRef gives the local reference to the returned wrapper to release. A
				// null Java field arrives as IntPtr.Zero and yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingChoice> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for CONVERT_TO_EAN13, resolved lazily in the getter below.
		/// </summary>
		static IntPtr CONVERT_TO_EAN13_jfieldId;

		[Register ("CONVERT_TO_EAN13")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting ConvertToEan13 {
			get {
				if (CONVERT_TO_EAN13_jfieldId == IntPtr.Zero) {
					// The Java field name is passed as a literal. Renaming the C# property alone
					// is harmless, but changing this string must follow the Java field exactly, or
					// the first read of ConvertToEan13 fails.
					CONVERT_TO_EAN13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONVERT_TO_EAN13", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONVERT_TO_EAN13_jfieldId);
				// The signature's type Setting is exposed as the ISetting interface. This getter
				// and the rest from here on share that mapping.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CONVERT_TO_UPCA_jfieldId;

		[Register ("CONVERT_TO_UPCA")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting ConvertToUpca {
			get {
				if (CONVERT_TO_UPCA_jfieldId == IntPtr.Zero) {
					CONVERT_TO_UPCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONVERT_TO_UPCA", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONVERT_TO_UPCA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for DEFAULT_SCANNER; each property owns one such field, and none is shared
		/// between properties.
		/// </summary>
		static IntPtr DEFAULT_SCANNER_jfieldId;

		[Register ("DEFAULT_SCANNER")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting DefaultScanner {
			get {
				if (DEFAULT_SCANNER_jfieldId == IntPtr.Zero) {
					// Example: the first read of DefaultScanner sees IntPtr.Zero and stores the ID
					// returned here; any later read skips this line. Without a lock, concurrent
					// first reads may each perform the lookup, storing the same ID.
					DEFAULT_SCANNER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_SCANNER", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEFAULT_SCANNER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for ENABLE; unlike the class handle, it is not resolved when the type loads.
		/// </summary>
		static IntPtr ENABLE_jfieldId;

		[Register ("ENABLE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Enable {
			get {
				if (ENABLE_jfieldId == IntPtr.Zero) {
					ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ENABLE", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				// Reads the static field each time rather than keeping the object, so a Java-side
				// reassignment of ENABLE is seen on the next read.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ENABLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr FULL_ASCII_MODE_jfieldId;

		[Register ("FULL_ASCII_MODE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting FullAsciiMode {
			get {
				if (FULL_ASCII_MODE_jfieldId == IntPtr.Zero) {
					FULL_ASCII_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FULL_ASCII_MODE", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FULL_ASCII_MODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for MANUFACTURER; the properties keep the alphabetical order of their Java
		/// names, which has no effect at run time.
		/// </summary>
		static IntPtr MANUFACTURER_jfieldId;

		[Register ("MANUFACTURER")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Manufacturer {
			get {
				if (MANUFACTURER_jfieldId == IntPtr.Zero) {
					MANUFACTURER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUFACTURER", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MANUFACTURER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MODEL_NUMBER_jfieldId;

		[Register ("MODEL_NUMBER")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting ModelNumber {
			get {
				if (MODEL_NUMBER_jfieldId == IntPtr.Zero) {
					MODEL_NUMBER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MODEL_NUMBER", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MODEL_NUMBER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for PREFIX; it is paired with the SUFFIX cache further down, but each resolves
		/// separately.
		/// </summary>
		static IntPtr PREFIX_jfieldId;

		[Register ("PREFIX")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Prefix {
			get {
				if (PREFIX_jfieldId == IntPtr.Zero) {
					PREFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFIX", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PREFIX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PRODUCT_NAME_jfieldId;

		[Register ("PRODUCT_NAME")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting ProductName {
			get {
				if (PRODUCT_NAME_jfieldId == IntPtr.Zero) {
					PRODUCT_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRODUCT_NAME", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRODUCT_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for SCAN_TIMEOUT; IntPtr.Zero until ScanTimeout is first read.
		/// </summary>
		static IntPtr SCAN_TIMEOUT_jfieldId;

		[Register ("SCAN_TIMEOUT")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting ScanTimeout {
			get {
				if (SCAN_TIMEOUT_jfieldId == IntPtr.Zero) {
					SCAN_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_TIMEOUT", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				// Returns the Java constant describing this setting, not a timeout number. No
				// value conversion happens in this getter.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_TIMEOUT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SEND_CHECK_DIGIT_jfieldId;

		[Register ("SEND_CHECK_DIGIT")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting SendCheckDigit {
			get {
				if (SEND_CHECK_DIGIT_jfieldId == IntPtr.Zero) {
					SEND_CHECK_DIGIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEND_CHECK_DIGIT", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SEND_CHECK_DIGIT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for SEND_LEADING_ZERO. Here and in the neighbouring SEND_ caches, the cache,
		/// the check and the lookup of one property must name the same field.
		/// </summary>
		static IntPtr SEND_LEADING_ZERO_jfieldId;

		[Register ("SEND_LEADING_ZERO")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting SendLeadingZero {
			get {
				if (SEND_LEADING_ZERO_jfieldId == IntPtr.Zero) {
					SEND_LEADING_ZERO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEND_LEADING_ZERO", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SEND_LEADING_ZERO_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SEND_NUMBER_SYSTEM_jfieldId;

		[Register ("SEND_NUMBER_SYSTEM")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting SendNumberSystem {
			get {
				if (SEND_NUMBER_SYSTEM_jfieldId == IntPtr.Zero) {
					SEND_NUMBER_SYSTEM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEND_NUMBER_SYSTEM", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SEND_NUMBER_SYSTEM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for SEND_START_STOP; copying a getter without renaming its cache field would
		/// make two properties share an ID and return the same constant.
		/// </summary>
		static IntPtr SEND_START_STOP_jfieldId;

		[Register ("SEND_START_STOP")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting SendStartStop {
			get {
				if (SEND_START_STOP_jfieldId == IntPtr.Zero) {
					SEND_START_STOP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SEND_START_STOP", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SEND_START_STOP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SERIAL_NUMBER_jfieldId;

		[Register ("SERIAL_NUMBER")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting SerialNumber {
			get {
				if (SERIAL_NUMBER_jfieldId == IntPtr.Zero) {
					SERIAL_NUMBER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERIAL_NUMBER", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SERIAL_NUMBER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for START_SCAN; reading StartScan only returns the Java constant and does not
		/// itself start anything.
		/// </summary>
		static IntPtr START_SCAN_jfieldId;

		[Register ("START_SCAN")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting StartScan {
			get {
				if (START_SCAN_jfieldId == IntPtr.Zero) {
					START_SCAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "START_SCAN", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, START_SCAN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SUFFIX_jfieldId;

		[Register ("SUFFIX")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Suffix {
			get {
				if (SUFFIX_jfieldId == IntPtr.Zero) {
					SUFFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUFFIX", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SUFFIX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for URI, resolved on the first read of the Uri property.
		/// </summary>
		static IntPtr URI_jfieldId;

		[Register ("URI")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Uri {
			get {
				if (URI_jfieldId == IntPtr.Zero) {
					URI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URI", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, URI_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr USE_HARDWARE_BEEP_jfieldId;

		[Register ("USE_HARDWARE_BEEP")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting UseHardwareBeep {
			get {
				if (USE_HARDWARE_BEEP_jfieldId == IntPtr.Zero) {
					USE_HARDWARE_BEEP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USE_HARDWARE_BEEP", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USE_HARDWARE_BEEP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ID cache for VERIFY_CHECK_DIGIT, the last of the 21 lazily resolved IDs.
		/// </summary>
		static IntPtr VERIFY_CHECK_DIGIT_jfieldId;

		[Register ("VERIFY_CHECK_DIGIT")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISetting VerifyCheckDigit {
			get {
				if (VERIFY_CHECK_DIGIT_jfieldId == IntPtr.Zero) {
					VERIFY_CHECK_DIGIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERIFY_CHECK_DIGIT", "Lcom/calmeza/calbelor/scanning/api/Setting;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERIFY_CHECK_DIGIT_jfieldId);
				// As with every getter here, the local reference is handed to the wrapper, and a
				// null field produces a null result rather than an exception.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Being abstract with an internal constructor, this class cannot be created or subclassed
		/// outside its assembly; it only carries static properties.
		/// </summary>
		internal ConstantsSettings ()
		{
		}
	}

	/// <summary>
	/// Static members are reached through derived type names, so ConstantsSettingsConsts.Enable
	/// reads the same field with the same cached ID as ConstantsSettings.Enable.
	/// </summary>
	[Obsolete ("Use the 'ConstantsSettings' type. This type will be removed in a future release.")]
	public abstract class ConstantsSettingsConsts : global::Com.Calmeza.Calbelor.Scanning.Api.ConstantsSettings
	{

		/// <summary>
		/// The private constructor leaves this alias with no instances and no subclasses; only its
		/// inherited static properties are usable.
		/// </summary>
		private ConstantsSettingsConsts ()
		{
		}
	}
}
