/*
 * Exposes the six SettingGroup constants of a Java nested class as ISettingGroup properties. It
 * uses the same scheme as the scan error constants: a class handle found once at type
 * initialization, per-property field IDs resolved on first read, and a fresh JNI read of the
 * static field on every access.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Constants$SettingGroups")]
	public abstract class ConstantsSettingGroups
	{
		/// <summary>
		/// Handle for Constants$SettingGroups, shared by all six getters. Fields must be looked up
		/// against this handle, not against the handles of the sibling constant classes.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/Constants$SettingGroups");

		/// <summary>
		/// IntPtr.Zero marks the ID as unresolved; after the first read of BeepFail it holds the ID
		/// for the rest of the process.
		/// </summary>
		static IntPtr BEEP_FAIL_jfieldId;

		[Register ("BEEP_FAIL")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup BeepFail {
			get {
				if (BEEP_FAIL_jfieldId == IntPtr.Zero) {
					// The signature names the Java type SettingGroup and must agree with the
					// declared field type; otherwise the lookup fails on the first read of this
					// property.
					BEEP_FAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEP_FAIL", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEEP_FAIL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr BEEP_SUCCESS_jfieldId;

		[Register ("BEEP_SUCCESS")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup BeepSuccess {
			get {
				if (BEEP_SUCCESS_jfieldId == IntPtr.Zero) {
					BEEP_SUCCESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEP_SUCCESS", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEEP_SUCCESS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr KBD_WEDGE_jfieldId;

		[Register ("KBD_WEDGE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup KbdWedge {
			get {
				if (KBD_WEDGE_jfieldId == IntPtr.Zero) {
					KBD_WEDGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KBD_WEDGE", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				}
				// Example: reading KbdWedge twice performs one field-ID lookup and two field
				// reads, and each read produces its own local reference handed to the wrapper.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, KBD_WEDGE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RECEIVERS_jfieldId;

		[Register ("RECEIVERS")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup Receivers {
			get {
				if (RECEIVERS_jfieldId == IntPtr.Zero) {
					RECEIVERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RECEIVERS", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RECEIVERS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SCANNER_jfieldId;

		[Register ("SCANNER")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup Scanner {
			get {
				if (SCANNER_jfieldId == IntPtr.Zero) {
					SCANNER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCANNER", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCANNER_jfieldId);
				// When the Java field holds null, the reference is IntPtr.Zero and Scanner returns
				// null, so callers cannot assume a value.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr VIBRATE_SUCCESS_jfieldId;

		[Register ("VIBRATE_SUCCESS")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup VibrateSuccess {
			get {
				if (VIBRATE_SUCCESS_jfieldId == IntPtr.Zero) {
					VIBRATE_SUCCESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VIBRATE_SUCCESS", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				}
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VIBRATE_SUCCESS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The internal constructor keeps outside code from instantiating or subclassing this
		/// static-only holder.
		/// </summary>
		internal ConstantsSettingGroups ()
		{
		}
	}

	/// <summary>
	/// Inherits every property of ConstantsSettingGroups, so the old name reads the same Java
	/// fields and shares the same cached IDs.
	/// </summary>
	[Obsolete ("Use the 'ConstantsSettingGroups' type. This type will be removed in a future release.")]
	public abstract class ConstantsSettingGroupsConsts : global::Com.Calmeza.Calbelor.Scanning.Api.ConstantsSettingGroups
	{

		/// <summary>
		/// The private constructor blocks instances and further subclasses; only the inherited
		/// static members are usable.
		/// </summary>
		private ConstantsSettingGroupsConsts ()
		{
		}
	}
}
