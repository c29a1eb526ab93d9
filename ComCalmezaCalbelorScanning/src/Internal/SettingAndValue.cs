/*
 * Exposes a Java object that pairs a setting with its value and bit flags to managed code over
 * JNI, and lets managed subclasses override its methods. Three properties read and write Java
 * fields directly; the rest call Java methods. Every member finds the Java class through class_ref
 * and caches field and method IDs in static fields on first use, so all instances share them. Each
 * overridable member is paired with a static n_ callback and a handler factory, so that Java calls
 * on a managed subclass reach the managed override. Constructors create the Java instance, using
 * the subclass's own Java class when the object is a derived managed type.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingAndValue", DoNotGenerateAcw=true)]
	public class SettingAndValue : global::Java.Lang.Object, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo {

		/// <summary>
		/// Cached JNI field ID for the Java field "group". It stays zero until the first get or set
		/// of Group, and is then shared by every instance.
		/// </summary>
		static IntPtr group_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='group']"
		[Register ("group")]
		public global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup Group {
			// Reads the Java field directly, not through a getter, so an override of SettingGroup
			// in a subclass does not affect this property.
			get {
				if (group_jfieldId == IntPtr.Zero)
					group_jfieldId = JNIEnv.GetFieldID (class_ref, "group", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				// GetObjectField returns a new local reference; it may be zero if the Java field
				// holds null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, group_jfieldId);
				// TransferLocalRef hands the local reference to the returned wrapper, which then
				// owns it. The caller must not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning null passes a zero handle, which stores null in the Java field.
			set {
				if (group_jfieldId == IntPtr.Zero)
					group_jfieldId = JNIEnv.GetFieldID (class_ref, "group", "Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				// ToLocalJniHandle makes a fresh local reference for the call, and this setter
				// owns that reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The signature used for the field ID is the Java type SettingGroup, so the
					// value must be a Java object of that type.
					JNIEnv.SetField (Handle, group_jfieldId, native_value);
				} finally {
					// Deleting the local reference in finally frees it even when SetField throws.
					// Without this, repeated sets would fill the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached JNI field ID for the Java field "lastChange". It is filled lazily, like
		/// group_jfieldId.
		/// </summary>
		static IntPtr lastChange_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='lastChange']"
		[Register ("lastChange")]
		public long LastChange {
			// The "J" signature is a Java long, which maps to a 64-bit C# long, so no range is
			// lost in either direction.
			get {
				if (lastChange_jfieldId == IntPtr.Zero)
					lastChange_jfieldId = JNIEnv.GetFieldID (class_ref, "lastChange", "J");
				// A primitive field needs no reference handling: the value is copied straight out
				// of the Java object.
				return JNIEnv.GetLongField (Handle, lastChange_jfieldId);
			}
			set {
				if (lastChange_jfieldId == IntPtr.Zero)
					lastChange_jfieldId = JNIEnv.GetFieldID (class_ref, "lastChange", "J");
				JNIEnv.SetField (Handle, lastChange_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached JNI field ID for the Java field "lastUpdate". It follows the same lazy pattern as
		/// lastChange_jfieldId.
		/// </summary>
		static IntPtr lastUpdate_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='lastUpdate']"
		[Register ("lastUpdate")]
		public long LastUpdate {
			get {
				if (lastUpdate_jfieldId == IntPtr.Zero)
					lastUpdate_jfieldId = JNIEnv.GetFieldID (class_ref, "lastUpdate", "J");
				// Reads the 64-bit field directly and does not call any Java getter.
				return JNIEnv.GetLongField (Handle, lastUpdate_jfieldId);
			}
			set {
				if (lastUpdate_jfieldId == IntPtr.Zero)
					lastUpdate_jfieldId = JNIEnv.GetFieldID (class_ref, "lastUpdate", "J");
				JNIEnv.SetField (Handle, lastUpdate_jfieldId, value);
			}
		}

		/// <summary>
		/// Holds the class reference that FindClass caches through its ref parameter. Every field
		/// ID and method ID lookup in this class goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Computed on each access, but FindClass returns the value cached in java_class_handle
		/// after the first lookup, so the class is resolved only once.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The slash-separated string is the JNI class name. It must match the Java class
				// exactly, or every field and method lookup below fails.
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingAndValue", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose base implementations are called non-virtually when the managed
		/// object is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared against GetType() in every method call. When they are equal, the object is
		/// exactly this class and a normal virtual Java call is made.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SettingAndValue); }
		}

		/// <summary>
		/// Used when wrapping a Java instance that already exists. The transfer argument decides
		/// whether this wrapper takes ownership of the incoming reference.
		/// </summary>
		protected SettingAndValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID for the Java copy constructor that takes another SettingAndValue. It is
		/// set lazily the first time the constructor runs for this exact type.
		/// </summary>
		static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/constructor[@name='SettingAndValue' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.SettingAndValue']]"
		[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V", "")]
		public unsafe SettingAndValue (global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// The JNI signature of the constructor. It is used by name in the subclass path and
			// through the cached ID in the direct path.
			const string __id = "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V";
			try {
				// The argument array is stack-allocated and is valid only during this call, which
				// is enough because JNI reads it synchronously.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass needs an instance of its own Java class, so that Java calls
				// to overridden methods are routed back into managed code. The base Java class
				// would not do that.
				if (GetType () != typeof (SettingAndValue)) {
					// StartCreateInstance allocates the instance and returns a local reference.
					// TransferLocalRef makes this wrapper its owner.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor with the same signature and
					// arguments on the already allocated instance.
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// The direct path resolves the constructor against class_ref and caches its ID.
				// The subclass path above never touches this cache.
				if (id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ == IntPtr.Zero)
					id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V");
				// The handle has to be set before FinishCreateInstance runs, because that call
				// passes Handle as the target instance.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_, __args),
						JniHandleOwnership.TransferLocalRef);
				// After this call the object is fully built. Handle is the Java instance, and it
				// was built from the copy passed in p0.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached method ID for the Java constructor that takes a SettingParcel.
		/// </summary>
		static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingParcel_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/constructor[@name='SettingAndValue' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.SettingParcel']]"
		[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/internal/SettingParcel;)V", "")]
		public unsafe SettingAndValue (global::Com.Calmeza.Calbelor.Scanning.Internal.SettingParcel p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The same early return as in the copy constructor: an existing peer stops a second
			// Java allocation.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/calmeza/calbelor/scanning/internal/SettingParcel;)V";
			try {
				// Holds the single SettingParcel argument. A null p0 is passed on as a null Java
				// reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Derived managed types go through their own Java class. Only an exact
				// SettingAndValue uses the cached ID below.
				if (GetType () != typeof (SettingAndValue)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// Filled only on the direct path and reused by later instances of exactly this
				// class.
				if (id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingParcel_ == IntPtr.Zero)
					id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingParcel_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/internal/SettingParcel;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingParcel_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_internal_SettingParcel_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached method ID for the four-argument constructor, which takes a group, a setting, a
		/// value object and an int.
		/// </summary>
		static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/constructor[@name='SettingAndValue' and count(parameter)=4 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting'] and parameter[3][@type='java.lang.Object'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V", "")]
		public unsafe SettingAndValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Object p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when a Java peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V";
			try {
				// Four slots, in the order of the Java signature: group, setting, value, int.
				// Reordering them would pass mismatched types to the constructor.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// The int is passed by value as a Java int. The other three are passed as object
				// references and may be null.
				__args [3] = new JValue (p3);
				// The same choice as in the other constructors: a subclass gets an instance of its
				// registered Java class.
				if (GetType () != typeof (SettingAndValue)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// Cached on first direct construction of this class and shared by all later direct
				// constructions.
				if (id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I == IntPtr.Zero)
					id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;I)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the getFlags callback, created at most once.
		/// </summary>
		static Delegate cb_getFlags;
#pragma warning disable 0169
		static Delegate GetGetFlagsHandler ()
		{
			// Lazily wraps n_GetFlags with JNINativeWrapper so that it can be called from Java.
			// Later calls reuse the same delegate.
			if (cb_getFlags == null)
				cb_getFlags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFlags);
			return cb_getFlags;
		}

		/// <summary>
		/// Entry point that Java calls when getFlags is invoked on an instance whose class is
		/// backed by a managed subclass.
		/// </summary>
		static int n_GetFlags (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller owns native__this, so this wrapper
			// must not release it.
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the virtual Flags property, so a managed override decides the
			// result.
			return __this.Flags;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setFlags callback.
		/// </summary>
		static Delegate cb_setFlags_I;
#pragma warning disable 0169
		/// <summary>
		/// Found by name from the Register attribute on the Flags setter, in the same way as
		/// GetGetFlagsHandler.
		/// </summary>
		static Delegate GetSetFlags_IHandler ()
		{
			if (cb_setFlags_I == null)
				cb_setFlags_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlags_I);
			return cb_setFlags_I;
		}

		/// <summary>
		/// Entry point for Java calls to setFlags on a managed subclass instance. The new mask is
		/// passed in p0.
		/// </summary>
		static void n_SetFlags_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed setter, which may be overridden. The base setter forwards the value
			// back to Java.
			__this.Flags = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method IDs for getFlags and setFlags on class_ref.
		/// </summary>
		static IntPtr id_getFlags;
		static IntPtr id_setFlags_I;
		/// <summary>
		/// The flags are an int bit mask. The InterfaceConsts values 1, 2, 4 and 8 each take their
		/// own bit.
		/// </summary>
		public virtual unsafe int Flags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='getFlags' and count(parameter)=0]"
			[Register ("getFlags", "()I", "GetGetFlagsHandler")]
			get {
				// The ID is looked up on class_ref once and reused for the exact-type path only.
				if (id_getFlags == IntPtr.Zero)
					id_getFlags = JNIEnv.GetMethodID (class_ref, "getFlags", "()I");
				// For a subclass, a virtual Java call would dispatch back to n_GetFlags and from
				// there to the override, which could recurse forever. The non-virtual call on
				// ThresholdClass runs the Java base implementation instead. The method ID on that
				// path is looked up on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getFlags);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlags", "()I"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='setFlags' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFlags", "(I)V", "GetSetFlags_IHandler")]
			set {
				if (id_setFlags_I == IntPtr.Zero)
					id_setFlags_I = JNIEnv.GetMethodID (class_ref, "setFlags", "(I)V");
				// One JValue holds the int being passed to setFlags.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Chooses between a virtual and a non-virtual call in the same way as the getter,
				// for the same reason.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFlags_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlags", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for the isDeleted callback.
		/// </summary>
		static Delegate cb_isDeleted;
#pragma warning disable 0169
		static Delegate GetIsDeletedHandler ()
		{
			if (cb_isDeleted == null)
				cb_isDeleted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDeleted);
			return cb_isDeleted;
		}

		/// <summary>
		/// Entry point for Java calls to isDeleted on a managed subclass instance. It returns
		/// whatever the managed IsDeleted gives.
		/// </summary>
		static bool n_IsDeleted (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDeleted;
		}
#pragma warning restore 0169

		static IntPtr id_isDeleted;
		/// <summary>
		/// Read-only. No setter is bound here, so the deleted state can only be read from the
		/// managed side.
		/// </summary>
		public virtual bool IsDeleted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='isDeleted' and count(parameter)=0]"
			[Register ("isDeleted", "()Z", "GetIsDeletedHandler")]
			get {
				if (id_isDeleted == IntPtr.Zero)
					id_isDeleted = JNIEnv.GetMethodID (class_ref, "isDeleted", "()Z");
				// An exact instance makes a virtual Java call. A subclass calls the Java base
				// method non-virtually, which avoids looping back through n_IsDeleted.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isDeleted);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDeleted", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for the getSetting callback.
		/// </summary>
		static Delegate cb_getSetting;
#pragma warning disable 0169
		static Delegate GetGetSettingHandler ()
		{
			if (cb_getSetting == null)
				cb_getSetting = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSetting);
			return cb_getSetting;
		}

		/// <summary>
		/// Entry point for Java calls to getSetting on a managed subclass instance.
		/// </summary>
		static IntPtr n_GetSetting (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference to return to Java. A null Setting
			// becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.Setting);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getSetting.
		/// </summary>
		static IntPtr id_getSetting;
		/// <summary>
		/// Returns the setting as a managed ISetting. The result may be null if the Java method
		/// returns null.
		/// </summary>
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Setting {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='getSetting' and count(parameter)=0]"
			[Register ("getSetting", "()Lcom/calmeza/calbelor/scanning/api/Setting;", "GetGetSettingHandler")]
			get {
				if (id_getSetting == IntPtr.Zero)
					id_getSetting = JNIEnv.GetMethodID (class_ref, "getSetting", "()Lcom/calmeza/calbelor/scanning/api/Setting;");
				// The returned local reference is given to the wrapper through TransferLocalRef.
				// Both branches return the same interface type.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (JNIEnv.CallObjectMethod  (Handle, id_getSetting), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSetting", "()Lcom/calmeza/calbelor/scanning/api/Setting;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the getSettingGroup callback.
		/// </summary>
		static Delegate cb_getSettingGroup;
#pragma warning disable 0169
		static Delegate GetGetSettingGroupHandler ()
		{
			if (cb_getSettingGroup == null)
				cb_getSettingGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSettingGroup);
			return cb_getSettingGroup;
		}

		/// <summary>
		/// Entry point for Java calls to getSettingGroup on a managed subclass instance.
		/// </summary>
		static IntPtr n_GetSettingGroup (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SettingGroup);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getSettingGroup.
		/// </summary>
		static IntPtr id_getSettingGroup;
		/// <summary>
		/// Goes through the Java getter, so a Java or managed override applies. The Group property
		/// instead reads the raw field, and the two can differ if an override returns something
		/// else.
		/// </summary>
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup SettingGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='getSettingGroup' and count(parameter)=0]"
			[Register ("getSettingGroup", "()Lcom/calmeza/calbelor/scanning/api/SettingGroup;", "GetGetSettingGroupHandler")]
			get {
				if (id_getSettingGroup == IntPtr.Zero)
					id_getSettingGroup = JNIEnv.GetMethodID (class_ref, "getSettingGroup", "()Lcom/calmeza/calbelor/scanning/api/SettingGroup;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (JNIEnv.CallObjectMethod  (Handle, id_getSettingGroup), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingGroup", "()Lcom/calmeza/calbelor/scanning/api/SettingGroup;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the getSettingInfo callback.
		/// </summary>
		static Delegate cb_getSettingInfo;
#pragma warning disable 0169
		static Delegate GetGetSettingInfoHandler ()
		{
			if (cb_getSettingInfo == null)
				cb_getSettingInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSettingInfo);
			return cb_getSettingInfo;
		}

		/// <summary>
		/// Entry point for Java calls to getSettingInfo on a managed subclass instance.
		/// </summary>
		static IntPtr n_GetSettingInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SettingInfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getSettingInfo.
		/// </summary>
		static IntPtr id_getSettingInfo;
		/// <summary>
		/// Typed as ISettingInfo, which this class itself implements. Nothing shown here says
		/// whether the Java method returns this object or another one.
		/// </summary>
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo SettingInfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='getSettingInfo' and count(parameter)=0]"
			[Register ("getSettingInfo", "()Lcom/calmeza/calbelor/scanning/api/SettingInfo;", "GetGetSettingInfoHandler")]
			get {
				if (id_getSettingInfo == IntPtr.Zero)
					id_getSettingInfo = JNIEnv.GetMethodID (class_ref, "getSettingInfo", "()Lcom/calmeza/calbelor/scanning/api/SettingInfo;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> (JNIEnv.CallObjectMethod  (Handle, id_getSettingInfo), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingInfo", "()Lcom/calmeza/calbelor/scanning/api/SettingInfo;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the getValue callback.
		/// </summary>
		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Entry point for Java calls to getValue on a managed subclass instance. A null Value
		/// becomes a zero handle.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setValue callback.
		/// </summary>
		static Delegate cb_setValue_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetValue_Ljava_lang_Object_Handler ()
		{
			if (cb_setValue_Ljava_lang_Object_ == null)
				cb_setValue_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetValue_Ljava_lang_Object_);
			return cb_setValue_Ljava_lang_Object_;
		}

		/// <summary>
		/// Entry point for Java calls to setValue. The argument arrives as a raw handle in
		/// native_p0.
		/// </summary>
		static void n_SetValue_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the argument reference belongs to the Java caller, so
			// the wrapper must not delete it.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Value = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method IDs for getValue and setValue.
		/// </summary>
		static IntPtr id_getValue;
		static IntPtr id_setValue_Ljava_lang_Object_;
		/// <summary>
		/// The value is an untyped Java object. Callers must cast the result themselves, and a null
		/// is passed through in both directions.
		/// </summary>
		public virtual unsafe global::Java.Lang.Object Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/Object;", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/Object;");
				// The getter follows the same pattern as Flags: virtual for the exact type,
				// non-virtual base call for subclasses. The returned local reference goes to the
				// wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("setValue", "(Ljava/lang/Object;)V", "GetSetValue_Ljava_lang_Object_Handler")]
			set {
				// The setValue ID is cached on first use of the exact-type path.
				if (id_setValue_Ljava_lang_Object_ == IntPtr.Zero)
					id_setValue_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setValue", "(Ljava/lang/Object;)V");
				// The JValue wraps the object reference. A null value is passed to Java as null.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setValue_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(Ljava/lang/Object;)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for the addFlags callback.
		/// </summary>
		static Delegate cb_addFlags_I;
#pragma warning disable 0169
		static Delegate GetAddFlags_IHandler ()
		{
			if (cb_addFlags_I == null)
				cb_addFlags_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AddFlags_I);
			return cb_addFlags_I;
		}

		/// <summary>
		/// Entry point for Java calls to addFlags on a managed subclass instance. It forwards the
		/// mask to the virtual AddFlags.
		/// </summary>
		static void n_AddFlags_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddFlags (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for addFlags. The mask is passed to Java unchanged, for example
		/// FlagSupported | FlagPersistent = 1 | 2 = 3; how it is combined is up to the Java method.
		/// </summary>
		static IntPtr id_addFlags_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='addFlags' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("addFlags", "(I)V", "GetAddFlags_IHandler")]
		public virtual unsafe void AddFlags (int p0)
		{
			// The ID is looked up on class_ref once, then reused.
			if (id_addFlags_I == IntPtr.Zero)
				id_addFlags_I = JNIEnv.GetMethodID (class_ref, "addFlags", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A subclass calls the Java base addFlags non-virtually, so an override that calls
			// base.AddFlags does not loop back into itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addFlags_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFlags", "(I)V"), __args);
		}

		/// <summary>
		/// Cached delegate for the hasAllFlags callback.
		/// </summary>
		static Delegate cb_hasAllFlags_I;
#pragma warning disable 0169
		static Delegate GetHasAllFlags_IHandler ()
		{
			if (cb_hasAllFlags_I == null)
				cb_hasAllFlags_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_HasAllFlags_I);
			return cb_hasAllFlags_I;
		}

		static bool n_HasAllFlags_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasAllFlags (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for hasAllFlags. The int is forwarded as is, so a multi-bit mask such
		/// as 5 (FlagSupported | FlagReadonly) reaches Java unchanged.
		/// </summary>
		static IntPtr id_hasAllFlags_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='hasAllFlags' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("hasAllFlags", "(I)Z", "GetHasAllFlags_IHandler")]
		public virtual unsafe bool HasAllFlags (int p0)
		{
			if (id_hasAllFlags_I == IntPtr.Zero)
				id_hasAllFlags_I = JNIEnv.GetMethodID (class_ref, "hasAllFlags", "(I)Z");
			// One argument slot for the mask being tested.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_hasAllFlags_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasAllFlags", "(I)Z"), __args);
		}

		/// <summary>
		/// Cached delegate for the hasAnyFlag callback.
		/// </summary>
		static Delegate cb_hasAnyFlag_I;
#pragma warning disable 0169
		static Delegate GetHasAnyFlag_IHandler ()
		{
			if (cb_hasAnyFlag_I == null)
				cb_hasAnyFlag_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_HasAnyFlag_I);
			return cb_hasAnyFlag_I;
		}

		static bool n_HasAnyFlag_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasAnyFlag (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for hasAnyFlag. It uses the same argument and dispatch pattern as
		/// hasAllFlags.
		/// </summary>
		static IntPtr id_hasAnyFlag_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='hasAnyFlag' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("hasAnyFlag", "(I)Z", "GetHasAnyFlag_IHandler")]
		public virtual unsafe bool HasAnyFlag (int p0)
		{
			// Resolved on first exact-type call and shared by all instances.
			if (id_hasAnyFlag_I == IntPtr.Zero)
				id_hasAnyFlag_I = JNIEnv.GetMethodID (class_ref, "hasAnyFlag", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_hasAnyFlag_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasAnyFlag", "(I)Z"), __args);
		}

		/// <summary>
		/// Cached delegate for the hasFlag callback.
		/// </summary>
		static Delegate cb_hasFlag_I;
#pragma warning disable 0169
		static Delegate GetHasFlag_IHandler ()
		{
			if (cb_hasFlag_I == null)
				cb_hasFlag_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_HasFlag_I);
			return cb_hasFlag_I;
		}

		static bool n_HasFlag_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasFlag (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for hasFlag, which takes a single int like the other flag queries.
		/// </summary>
		static IntPtr id_hasFlag_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='hasFlag' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("hasFlag", "(I)Z", "GetHasFlag_IHandler")]
		public virtual unsafe bool HasFlag (int p0)
		{
			if (id_hasFlag_I == IntPtr.Zero)
				id_hasFlag_I = JNIEnv.GetMethodID (class_ref, "hasFlag", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_hasFlag_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasFlag", "(I)Z"), __args);
		}

		/// <summary>
		/// Cached delegate for the removeFlags callback.
		/// </summary>
		static Delegate cb_removeFlags_I;
#pragma warning disable 0169
		static Delegate GetRemoveFlags_IHandler ()
		{
			if (cb_removeFlags_I == null)
				cb_removeFlags_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_RemoveFlags_I);
			return cb_removeFlags_I;
		}

		static void n_RemoveFlags_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveFlags (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for removeFlags. The mask is passed to Java unchanged.
		/// </summary>
		static IntPtr id_removeFlags_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/method[@name='removeFlags' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("removeFlags", "(I)V", "GetRemoveFlags_IHandler")]
		public virtual unsafe void RemoveFlags (int p0)
		{
			// Lazily resolved on class_ref in the same way as the other flag methods.
			if (id_removeFlags_I == IntPtr.Zero)
				id_removeFlags_I = JNIEnv.GetMethodID (class_ref, "removeFlags", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a subclass, the non-virtual call reaches the Java base removeFlags instead of
			// dispatching back through n_RemoveFlags.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeFlags_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeFlags", "(I)V"), __args);
		}

		/// <summary>
		/// Constants copied from the SettingInfo interface as compile-time ints. Because they are
		/// distinct powers of two (1, 2, 4, 8), they can be OR-ed into one mask: all four together
		/// give 15.
		/// </summary>
		public static class InterfaceConsts {
			// The following are fields from: com.calmeza.calbelor.scanning.api.SettingInfo

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='FLAG_HIDDEN']"
			[Register ("FLAG_HIDDEN")]
			public const int FlagHidden = (int) 8;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='FLAG_PERSISTENT']"
			[Register ("FLAG_PERSISTENT")]
			public const int FlagPersistent = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='FLAG_READONLY']"
			[Register ("FLAG_READONLY")]
			public const int FlagReadonly = (int) 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingAndValue']/field[@name='FLAG_SUPPORTED']"
			[Register ("FLAG_SUPPORTED")]
			public const int FlagSupported = (int) 1;
		}

	}
}
