/*
 * Wraps a Java object of class com/calmeza/calbelor/scanning/internal/SettingParcel so managed
 * code can create it and read or write its three fields over JNI. The Java class handle is looked
 * up once and cached in java_class_handle, and every field accessor and constructor reaches it
 * through class_ref. Field and constructor IDs are also resolved on first use and kept in static
 * fields, so later accesses skip the lookup. A Handle must be set, either by one of the public
 * constructors or by the runtime through the protected handle constructor, before any property is
 * read or written.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Com.Calmeza.Calbelor.Scanning.Api;
using Com.Calmeza.Calbelor.Scanning.Internal;
using Java.IO;
using Java.Lang;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingParcel']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingParcel", DoNotGenerateAcw=true)]
	public class SettingParcel : global::Java.Lang.Object, global::Java.IO.ISerializable {

		/// <summary>
		/// Filled in by JNIEnv.FindClass on the first read of class_ref and reused on every later
		/// read.
		/// </summary>
		static IntPtr java_class_handle;
		internal static  IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingParcel", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// which managed type this wrapper is bound to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SettingParcel); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected SettingParcel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr flags_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingParcel']/field[@name='flags']"
		[Register ("flags")]
		public int Flags {
			// The field ID is fetched on first use with JNI signature "I" (Java int) and cached.
			// Each get reads the live Java field, so no copy of the value is held on the managed
			// side.
			get {
				if (flags_jfieldId == IntPtr.Zero)
					flags_jfieldId = JNIEnv.GetFieldID (class_ref, "flags", "I");
				return JNIEnv.GetIntField (Handle, flags_jfieldId);
			}
			// Writes go straight into the Java object, so a later get returns the value just set.
			set {
				if (flags_jfieldId == IntPtr.Zero)
					flags_jfieldId = JNIEnv.GetFieldID (class_ref, "flags", "I");
				JNIEnv.SetField (Handle, flags_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached ID of the Java field groupId, read and written with signature "J" (Java long).
		/// </summary>
		static IntPtr groupId_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingParcel']/field[@name='groupId']"
		[Register ("groupId")]
		public long GroupId {
			get {
				if (groupId_jfieldId == IntPtr.Zero)
					groupId_jfieldId = JNIEnv.GetFieldID (class_ref, "groupId", "J");
				return JNIEnv.GetLongField (Handle, groupId_jfieldId);
			}
			set {
				if (groupId_jfieldId == IntPtr.Zero)
					groupId_jfieldId = JNIEnv.GetFieldID (class_ref, "groupId", "J");
				JNIEnv.SetField (Handle, groupId_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached ID of the Java field settingId, also a Java long ("J").
		/// </summary>
		static IntPtr settingId_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingParcel']/field[@name='settingId']"
		[Register ("settingId")]
		public long SettingId {
			get {
				if (settingId_jfieldId == IntPtr.Zero)
					settingId_jfieldId = JNIEnv.GetFieldID (class_ref, "settingId", "J");
				return JNIEnv.GetLongField (Handle, settingId_jfieldId);
			}
			set {
				if (settingId_jfieldId == IntPtr.Zero)
					settingId_jfieldId = JNIEnv.GetFieldID (class_ref, "settingId", "J");
				JNIEnv.SetField (Handle, settingId_jfieldId, value);
			}
		}

		static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingParcel']/constructor[@name='SettingParcel' and count(parameter)=4 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting'] and parameter[3][@type='java.lang.Object'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V", "")]
		public unsafe SettingParcel (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, Java.Lang.Object p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java peer already exists, for example when Java created
			// the object and the runtime is activating this wrapper, so a second Java object must
			// not be built.
			if (Handle != IntPtr.Zero)
				return;

			// Arguments go into a stack array in the order of the Java constructor signature:
			// group, setting, object, int.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// A managed subclass needs a Java peer of its own type, so creation goes by the
			// subclass type and the signature string instead of the cached SettingParcel
			// constructor ID.
			if (GetType () != typeof (SettingParcel)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V", __args);
				return;
			}

			// The <init> method ID is looked up once and reused by every later direct
			// construction.
			if (id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I == IntPtr.Zero)
				id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V");
			// TransferLocalRef hands the new local reference to this wrapper; FinishCreateInstance
			// then runs the Java constructor on that instance.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I, __args);
		}

		static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingParcel']/constructor[@name='SettingParcel' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.SettingAndValue']]"
		[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V", "")]
		public unsafe SettingParcel (Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the four-argument constructor: an existing peer is kept as it is.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Subclass path, as in the four-argument constructor, with the single SettingAndValue
			// argument.
			if (GetType () != typeof (SettingParcel)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V", __args);
				return;
			}

			if (id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ == IntPtr.Zero)
				id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_, __args);
		}

	}
}
