/*
 * Exposes the Java class com/calmeza/calbelor/scanning/internal/SettingMap to managed code through
 * JNI. Each public virtual method finds and caches a Java method ID, packs its arguments into
 * JValue slots, calls the Java method on this object's Handle, and wraps any returned reference as
 * a managed object. The Java methods take a setting group and a setting to get an entry, its flags
 * or its value, or to remove it; they take a SettingAndValue to put; and they report the size and
 * the collection of values. Each method also has a static connector and an n_ callback, so that
 * calls arriving from Java reach a managed override. All calls share the class reference from
 * class_ref, and ThresholdType decides whether a call is dispatched virtually or goes straight to
 * this class's Java body.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Internal {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingMap", DoNotGenerateAcw=true)]
	public class SettingMap : global::Java.Lang.Object {


		/// <summary>
		/// Holds the JNI class reference once it has been found. It starts as zero and is filled in
		/// by FindClass through the ref argument, so the lookup by name happens only on first use
		/// and later reads reuse the stored handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup and every nonvirtual call below resolves against this reference.
		/// The 'new' modifier hides the base member of the same name, so code in this type binds to
		/// SettingMap rather than to the base Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingMap", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose own implementation runs when a managed subclass calls a base
		/// method. Returning class_ref makes the nonvirtual branches below target SettingMap's Java
		/// bodies.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every method. If they are equal, the object is exactly
		/// SettingMap and an ordinary virtual JNI call is used. For a managed subclass a nonvirtual
		/// call is made instead, so a base call from an override does not dispatch back through
		/// Java into the same override and recurse.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SettingMap); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer says whether this wrapper takes
		/// over the reference it is given. The GetObject calls in the n_ callbacks below resolve
		/// Java SettingMap references to managed instances.
		/// </summary>
		protected SettingMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is found the first time an exact
		/// SettingMap is constructed and is reused for every later one.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/constructor[@name='SettingMap' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SettingMap () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle at this point means a Java peer is already attached to this
			// instance, so the constructor returns without creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be an instance of the subclass's
				// own Java type. Creation therefore goes by managed type with the "()V" signature
				// instead of using SettingMap's constructor ID.
				if (GetType () != typeof (SettingMap)) {
					// TransferLocalRef hands the local reference returned by StartCreateInstance
					// to this wrapper, which takes ownership of it from then on.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Allocation and the constructor call are split into two steps, so the handle
					// is already attached to this managed instance before the Java constructor
					// body runs.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is looked up against class_ref only once, and only on the
				// exact-type path. The subclass path above never reads it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Same two-step creation as the subclass branch, this time using the cached
				// constructor ID on SettingMap's own class.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the clear connector. It is built on first request and returned
		/// unchanged afterwards.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in Clear's Register attribute. It returns the delegate that Java invokes
		/// for clear on a managed subclass that overrides Clear.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Entry point from Java. jnienv is the JNI environment and native__this is the Java
		/// object. The managed peer is looked up with DoNotTransfer because the reference belongs
		/// to the Java caller. The call then goes through the virtual Clear, so a managed override
		/// runs.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java clear(), stored after the first lookup against class_ref.
		/// </summary>
		static IntPtr id_clear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			try {

				// Exact type calls clear virtually; a subclass calls SettingMap's own clear
				// nonvirtually. The nonvirtual branch looks up its method ID on every call rather
				// than caching it.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_clear);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for get, created on first use.
		/// </summary>
		static Delegate cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in Get's Register attribute. The delegate type has four IntPtr inputs
		/// (environment, this, group, setting) and an IntPtr result.
		/// </summary>
		static Delegate GetGet_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// The group and setting arrive as JNI references and become managed interface wrappers
		/// without taking ownership. The SettingAndValue from the virtual Get goes back to Java as
		/// a fresh local reference made by ToLocalJniHandle.
		/// </summary>
		static IntPtr n_Get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Get (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java get(SettingGroup, Setting), filled in on first call.
		/// </summary>
		static IntPtr id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='get' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("get", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;", "GetGet_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue Get (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The signature string must match the Java declaration exactly. It names two reference
			// parameters and a SettingAndValue return type.
			if (id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "get", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;");
			try {
				// The arguments go into a stack-allocated JValue array in Java parameter order,
				// group first and setting second. Swapping them would pass each object where Java
				// expects the other type.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (JNIEnv.CallObjectMethod (Handle, id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for getFlags.
		/// </summary>
		static Delegate cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
		static Delegate GetGetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Routes a Java getFlags call into the virtual GetFlags, converting both arguments without
		/// taking ownership. The managed result is returned as a new local reference.
		/// </summary>
		static IntPtr n_GetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.GetFlags (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java getFlags, cached after first lookup.
		/// </summary>
		static IntPtr id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='getFlags' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("getFlags", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Integer;", "GetGetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe global::Java.Lang.Integer GetFlags (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			if (id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getFlags", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Integer;");
			try {
				// Same argument layout as Get: group in slot 0, setting in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// The Java method returns a java.lang.Integer object, not a primitive int, so the
				// result is wrapped as Java.Lang.Integer and callers read the number through that
				// wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod (Handle, id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlags", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Integer;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for getValue.
		/// </summary>
		static Delegate cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
		static Delegate GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Routes a Java getValue call into the virtual GetValue. The returned Java.Lang.Object is
		/// handed back as a local reference.
		/// </summary>
		static IntPtr n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.GetValue (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java getValue, cached after first lookup.
		/// </summary>
		static IntPtr id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='getValue' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;", "GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe global::Java.Lang.Object GetValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The return type in this signature is java.lang.Object. The managed method therefore
			// exposes only Java.Lang.Object, and callers must convert the result to whatever type
			// they expect.
			if (id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// Exact type uses a virtual call, a subclass a nonvirtual one. Either way the
				// result reference is wrapped with TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for put.
		/// </summary>
		static Delegate cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
#pragma warning disable 0169
		/// <summary>
		/// put has a single parameter, so this delegate has three IntPtr inputs and no return
		/// value, unlike the two-argument methods.
		/// </summary>
		static Delegate GetPut_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_Handler ()
		{
			if (cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ == null)
				cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_);
			return cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		}

		/// <summary>
		/// Converts the incoming SettingAndValue reference without taking ownership and passes it
		/// to the virtual Put.
		/// </summary>
		static void n_Put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue p0 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Put (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java put(SettingAndValue), cached after first lookup.
		/// </summary>
		static IntPtr id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='put' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.SettingAndValue']]"
		[Register ("put", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V", "GetPut_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_Handler")]
		public virtual unsafe void Put (global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue p0)
		{
			if (id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ == IntPtr.Zero)
				id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ = JNIEnv.GetMethodID (class_ref, "put", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V");
			try {
				// A single JValue slot carries the SettingAndValue. Get returns this same type
				// when given a group and a setting.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "put", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for remove.
		/// </summary>
		static Delegate cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
		static Delegate GetRemove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Routes a Java remove call into the virtual Remove, with both key arguments converted
		/// without taking ownership.
		/// </summary>
		static void n_Remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java remove(SettingGroup, Setting), cached after first lookup.
		/// </summary>
		static IntPtr id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='remove' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("remove", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V", "GetRemove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe void Remove (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			if (id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "remove", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V");
			try {
				// The key is passed the same way as for Get: group in slot 0, setting in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "remove", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for size.
		/// </summary>
		static Delegate cb_size;
#pragma warning disable 0169
		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Size);
			return cb_size;
		}

		/// <summary>
		/// Returns the managed Size result to Java as a plain int, so no reference conversion is
		/// needed.
		/// </summary>
		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java size(), whose signature "()I" returns a primitive int.
		/// </summary>
		static IntPtr id_size;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()I", "GetSizeHandler")]
		public virtual int Size ()
		{
			if (id_size == IntPtr.Zero)
				id_size = JNIEnv.GetMethodID (class_ref, "size", "()I");
			try {

				// CallIntMethod returns the int directly, so there is no wrapper and no reference
				// ownership to manage.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_size);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "size", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Cached connector delegate for values.
		/// </summary>
		static Delegate cb_values;
#pragma warning disable 0169
		static Delegate GetValuesHandler ()
		{
			if (cb_values == null)
				cb_values = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Values);
			return cb_values;
		}

		/// <summary>
		/// The managed ICollection from the virtual Values is turned into a Java collection
		/// reference by JavaCollection&lt;SettingAndValue&gt;.ToLocalJniHandle, so the Java caller
		/// receives a java.util.Collection.
		/// </summary>
		static IntPtr n_Values (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.ToLocalJniHandle (__this.Values ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the Java values(), which returns java.util.Collection.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingMap']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()Ljava/util/Collection;", "GetValuesHandler")]
		public virtual global::System.Collections.Generic.ICollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetMethodID (class_ref, "values", "()Ljava/util/Collection;");
			try {

				// FromJniHandle wraps the returned java.util.Collection as an ICollection of
				// SettingAndValue and takes over the local reference, so the caller sees a managed
				// collection interface over the Java collection object.
				if (GetType () == ThresholdType)
					return JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_values), JniHandleOwnership.TransferLocalRef);
				else
					return JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "values", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
