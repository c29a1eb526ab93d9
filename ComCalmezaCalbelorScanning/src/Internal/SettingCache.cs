/*
 * Lets C# code use a Java settings-cache object through JNI. Each public member looks up a JNI
 * method ID once, packs its arguments into JValue slots and calls the Java method, then wraps any
 * returned reference as a managed object or collection. Calls also run the other way: each Java
 * method is linked to a static n_ callback, reached through the handler getter named in its
 * Register attribute. That callback finds the managed instance and calls the virtual member, so a
 * C# subclass can override Java behaviour. The class reference, method IDs and callback delegates
 * are static, shared by all instances and filled lazily, and class_ref is resolved before any
 * method ID is fetched.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal {

	/// <summary>
	/// Binds this type to the Java class name. DoNotGenerateAcw stops the build from emitting a
	/// Java wrapper class for SettingCache itself, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingCache", DoNotGenerateAcw=true)]
	public class SettingCache : global::Java.Lang.Object {

		/// <summary>
		/// Cached reference to the Java class. It stays zero until class_ref is first read and is
		/// then shared by every instance and subclass.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on the first read and returns the cached handle afterwards.
		/// Every method ID lookup below goes through it, so the class must be loadable by the time
		/// any member is first used.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass takes the field by ref, so it fills java_class_handle only while the
				// field is still zero and returns the stored value after that.
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingCache", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class used for non-virtual calls when the instance is a managed subclass; in this
		/// class it returns class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// Subclass calls pass this value to CallNonvirtual*Method, so it must name the class
			// whose Java implementation should run.
			get { return class_ref; }
		}

		/// <summary>
		/// Every member compares this with GetType(). Equality, which for this class means the
		/// object is exactly SettingCache, selects a plain virtual JNI call; any other type takes
		/// the non-virtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SettingCache); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer decides whether this wrapper takes over the
		/// given reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// GetObject uses this path when a Java reference arrives without a managed wrapper.
		/// </summary>
		protected SettingCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the no-argument Java constructor, filled the first time a plain
		/// SettingCache is created.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/constructor[@name='SettingCache' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SettingCache ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, for instance when Java
			// created it and the runtime is attaching this wrapper. Making a second Java object
			// here would leave the wrapper pointing at the wrong instance.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the Java object must be an instance of that subclass's own
			// Java wrapper class. Otherwise Java calls could not reach the managed overrides. So
			// creation goes by the managed type rather than by the cached SettingCache
			// constructor.
			if (GetType () != typeof (SettingCache)) {
				// StartCreateInstance allocates the Java object and returns a local reference.
				// SetHandle takes that reference over, so this wrapper owns it from here on.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the ()V constructor on the object allocated above.
				// Both steps use the same signature with an empty argument array.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				// Returning here skips the SettingCache constructor path below, which would
				// otherwise create a second object.
				return;
			}

			// The ID is looked up once and reused. It refers to the SettingCache <init> that takes
			// no arguments.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Same two-step creation as the subclass branch, but made against class_ref with the
			// cached constructor ID, because the object is exactly SettingCache.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
					JniHandleOwnership.TransferLocalRef);
			// Only after this call does the Java object count as constructed. Handle is already
			// set by SetHandle above.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// Delegate for the Java getAllSettings callback. It is created once and kept in a static
		/// field so it stays reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_getAllSettings;
		/// <summary>
		/// Named in the Register attribute on AllSettings. The runtime calls it when it registers
		/// native methods for a managed subclass. JNINativeWrapper wraps n_GetAllSettings so that
		/// managed exceptions are passed back across JNI rather than escaping it.
		/// </summary>
		static Delegate GetGetAllSettingsHandler ()
		{
			// Lazily created on the first request; later registrations reuse the same delegate.
			if (cb_getAllSettings == null)
				cb_getAllSettings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllSettings);
			return cb_getAllSettings;
		}

		/// <summary>
		/// Runs when Java calls getAllSettings on an object whose managed type overrides
		/// AllSettings. It maps native__this to the managed instance, reads the property and
		/// returns the collection to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetAllSettings (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because native__this belongs to the Java caller's frame, so the
			// wrapper must not release it.
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed collection into a Java collection reference that
			// the JNI caller then owns.
			return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.ToLocalJniHandle (__this.AllSettings);
		}

		/// <summary>
		/// Method ID of getAllSettings on SettingCache, cached after the first read. The subclass
		/// branch does not use it.
		/// </summary>
		static IntPtr id_getAllSettings;
		/// <summary>
		/// Returns the stored SettingAndValue entries as an ICollection built from the Java
		/// Collection that getAllSettings returns.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> AllSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getAllSettings' and count(parameter)=0]"
			[Register ("getAllSettings", "()Ljava/util/Collection;", "GetGetAllSettingsHandler")]
			get {
				// The lookup runs lazily on the first read, using class_ref.
				if (id_getAllSettings == IntPtr.Zero)
					id_getAllSettings = JNIEnv.GetMethodID (class_ref, "getAllSettings", "()Ljava/util/Collection;");
				// For exactly SettingCache a normal virtual call is enough. For a subclass, a
				// virtual call would reach the Java wrapper's override, which calls back into the
				// managed override; if that calls base, it would land in this getter again with no
				// end. The non-virtual call on ThresholdClass runs the SettingCache Java code
				// directly and fetches its method ID on each call. TransferLocalRef hands the
				// returned local reference to the collection wrapper.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAllSettings), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAllSettings", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getLiveSettings, built on the first request and reused for every
		/// later registration.
		/// </summary>
		static Delegate cb_getLiveSettings;
		static Delegate GetGetLiveSettingsHandler ()
		{
			if (cb_getLiveSettings == null)
				cb_getLiveSettings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLiveSettings);
			return cb_getLiveSettings;
		}

		/// <summary>
		/// Called from Java for a subclass that overrides LiveSettings. The result goes back as a
		/// new local Java collection reference, which the JNI caller then owns.
		/// </summary>
		static IntPtr n_GetLiveSettings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.ToLocalJniHandle (__this.LiveSettings);
		}

		static IntPtr id_getLiveSettings;
		/// <summary>
		/// Returns the entries reported by the Java getLiveSettings method as an ICollection of
		/// SettingAndValue. Which entries count as live is decided by the Java method.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> LiveSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getLiveSettings' and count(parameter)=0]"
			[Register ("getLiveSettings", "()Ljava/util/Collection;", "GetGetLiveSettingsHandler")]
			get {
				if (id_getLiveSettings == IntPtr.Zero)
					id_getLiveSettings = JNIEnv.GetMethodID (class_ref, "getLiveSettings", "()Ljava/util/Collection;");
				// Same dispatch rule as AllSettings: a virtual call for exactly SettingCache, and
				// a non-virtual call on ThresholdClass for a subclass, so an override that calls
				// base does not loop back through Java.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getLiveSettings), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLiveSettings", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getSettingGroups callback; it stays null until its handler getter
		/// first runs.
		/// </summary>
		static Delegate cb_getSettingGroups;
		static Delegate GetGetSettingGroupsHandler ()
		{
			if (cb_getSettingGroups == null)
				cb_getSettingGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSettingGroups);
			return cb_getSettingGroups;
		}

		static IntPtr n_GetSettingGroups (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed result with JavaCollection typed on ISettingGroup. The two
			// settings collections above use SettingAndValue elements instead.
			return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.ToLocalJniHandle (__this.SettingGroups);
		}

		static IntPtr id_getSettingGroups;
		/// <summary>
		/// Returns the groups reported by Java as ISettingGroup items. Its element type is the
		/// interface from the Api namespace, not the internal SettingAndValue.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> SettingGroups {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getSettingGroups' and count(parameter)=0]"
			[Register ("getSettingGroups", "()Ljava/util/Collection;", "GetGetSettingGroupsHandler")]
			get {
				if (id_getSettingGroups == IntPtr.Zero)
					id_getSettingGroups = JNIEnv.GetMethodID (class_ref, "getSettingGroups", "()Ljava/util/Collection;");
				// In both branches the returned local reference is owned by the new collection
				// wrapper through TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSettingGroups), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaCollection<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingGroups", "()Ljava/util/Collection;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for the void clear callback. It is an Action because nothing is returned to
		/// Java.
		/// </summary>
		static Delegate cb_clear;
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// A Java clear on a managed subclass lands here and forwards to the managed Clear. An
		/// override therefore sees calls made from either side.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}

		static IntPtr id_clear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			// Clear takes no arguments, so no JValue buffer is built. Its effect on the stored
			// entries is decided entirely by the Java method.
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			// The subclass branch fetches the method ID from ThresholdClass each time rather than
			// using id_clear.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_clear);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
		}

		/// <summary>
		/// Callback delegate for delete(SettingGroup, Setting). Its long name encodes the Java
		/// parameter types, which keeps overloads from sharing a field.
		/// </summary>
		static Delegate cb_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		static Delegate GetDelete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Maps both Java arguments to managed ISettingGroup and ISetting wrappers without taking
		/// over their references, then calls the managed Delete.
		/// </summary>
		static void n_Delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Unlike __this, the arguments are resolved without jnienv. All three use
			// DoNotTransfer because the caller keeps the references.
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Delete (p0, p1);
		}

		static IntPtr id_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='delete' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("delete", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V", "GetDelete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe void Delete (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The signature string must match the Java declaration exactly or GetMethodID fails.
			// It lists the group first and the setting second.
			if (id_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "delete", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V");
			// The arguments go into a two-slot stack buffer in Java parameter order: the group at
			// index 0 and the setting at index 1. Swapping them would pass each object in the
			// other's slot.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The buffer lives only for this call, which is enough because JNI reads the arguments
			// before the call returns.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_delete_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V"), __args);
		}

		/// <summary>
		/// Delegate for the deleteAllSettings callback. Like clear it takes no parameters and
		/// returns void, but it is tied to a separate Java method.
		/// </summary>
		static Delegate cb_deleteAllSettings;
		static Delegate GetDeleteAllSettingsHandler ()
		{
			if (cb_deleteAllSettings == null)
				cb_deleteAllSettings = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteAllSettings);
			return cb_deleteAllSettings;
		}

		/// <summary>
		/// Forwards a Java call of deleteAllSettings to the managed DeleteAllSettings, which a
		/// subclass may override.
		/// </summary>
		static void n_DeleteAllSettings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAllSettings ();
		}

		static IntPtr id_deleteAllSettings;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='deleteAllSettings' and count(parameter)=0]"
		[Register ("deleteAllSettings", "()V", "GetDeleteAllSettingsHandler")]
		public virtual unsafe void DeleteAllSettings ()
		{
			// Cached in its own field. clear and deleteAllSettings share the ()V signature, so
			// only the name tells them apart.
			if (id_deleteAllSettings == IntPtr.Zero)
				id_deleteAllSettings = JNIEnv.GetMethodID (class_ref, "deleteAllSettings", "()V");
			// Uses the same exact-type test as the other members to choose between virtual and
			// non-virtual dispatch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_deleteAllSettings);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteAllSettings", "()V"));
		}

		/// <summary>
		/// Delegate for get(SettingGroup, Setting), which returns a SettingAndValue to Java.
		/// </summary>
		static Delegate cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		static Delegate GetGet_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Runs the managed Get with both wrapped arguments and returns a new local reference to
		/// the result. A null result becomes IntPtr.Zero, which Java sees as null.
		/// </summary>
		static IntPtr n_Get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Get (p0, p1));
			return __ret;
		}

		static IntPtr id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='get' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("get", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;", "GetGet_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue Get (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The return type is SettingAndValue from the internal package while the parameters
			// come from the api package. All three must match the Java declaration.
			if (id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "get", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Declared before the branch so both dispatch paths assign the same variable.
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue __ret;
			// With TransferLocalRef, GetObject reuses or creates a managed SettingAndValue wrapper
			// for the returned reference and takes ownership of the local ref.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (JNIEnv.CallObjectMethod  (Handle, id_get_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for getAllChildren, which takes one group and returns a java.util.Set.
		/// </summary>
		static Delegate cb_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
		static Delegate GetGetAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Handler ()
		{
			if (cb_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ == null)
				cb_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_);
			return cb_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
		}

		/// <summary>
		/// The managed result is converted with JavaSet rather than JavaCollection because the Java
		/// signature promises a Set.
		/// </summary>
		static IntPtr n_GetAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaSet<Com.Calmeza.Calbelor.Scanning.Api.ISetting>.ToLocalJniHandle (__this.GetAllChildren (p0));
			return __ret;
		}

		static IntPtr id_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getAllChildren' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup']]"
		[Register ("getAllChildren", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/Set;", "GetGetAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<Com.Calmeza.Calbelor.Scanning.Api.ISetting> GetAllChildren (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0)
		{
			// The JNI signature ends in Ljava/util/Set;. The managed return type is the wider
			// ICollection, built through JavaSet.
			if (id_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ == IntPtr.Zero)
				id_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ = JNIEnv.GetMethodID (class_ref, "getAllChildren", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/Set;");
			// Only one argument, so a one-slot buffer holds the group.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::System.Collections.Generic.ICollection<Com.Calmeza.Calbelor.Scanning.Api.ISetting> __ret;
			// Both branches convert the result through JavaSet with TransferLocalRef, so the set
			// wrapper owns the returned reference.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaSet<Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAllChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaSet<Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAllChildren", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/Set;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for getBooleanValue. Its Func type ends in two bools: one for the third Java
		/// parameter and one for the result.
		/// </summary>
		static Delegate cb_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z;
		static Delegate GetGetBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ZHandler ()
		{
			if (cb_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z == null)
				cb_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, bool>) n_GetBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z);
			return cb_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z;
		}

		/// <summary>
		/// p2 arrives as a plain bool and needs no wrapping, unlike the two object arguments.
		/// </summary>
		static bool n_GetBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.GetBooleanValue (p0, p1, p2);
			return __ret;
		}

		static IntPtr id_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getBooleanValue' and count(parameter)=3 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting'] and parameter[3][@type='boolean']]"
		[Register ("getBooleanValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Z)Z", "GetGetBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ZHandler")]
		public virtual unsafe bool GetBooleanValue (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, bool p2)
		{
			// The Z before the closing parenthesis marks the boolean parameter, and the final Z
			// marks the boolean result.
			if (id_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z == IntPtr.Zero)
				id_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z = JNIEnv.GetMethodID (class_ref, "getBooleanValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Z)Z");
			// Three slots in Java order: group, setting, then the boolean p2.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			bool __ret;
			// CallBooleanMethod and its non-virtual counterpart return the Java boolean directly,
			// so no reference ownership is involved.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_getBooleanValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Z, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBooleanValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Z)Z"), __args);
			return __ret;
		}

		/// <summary>
		/// Delegate for getChangesSince(long), the only member here that takes a primitive long.
		/// </summary>
		static Delegate cb_getChangesSince_J;
		static Delegate GetGetChangesSince_JHandler ()
		{
			if (cb_getChangesSince_J == null)
				cb_getChangesSince_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetChangesSince_J);
			return cb_getChangesSince_J;
		}

		/// <summary>
		/// p0 is passed through unchanged. The returned list is converted with JavaList because
		/// Java expects a java.util.List.
		/// </summary>
		static IntPtr n_GetChangesSince_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingParcel>.ToLocalJniHandle (__this.GetChangesSince (p0));
		}

		static IntPtr id_getChangesSince_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getChangesSince' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getChangesSince", "(J)Ljava/util/List;", "GetGetChangesSince_JHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingParcel> GetChangesSince (long p0)
		{
			// J is the JNI code for a 64-bit long, matching the C# long p0.
			if (id_getChangesSince_J == IntPtr.Zero)
				id_getChangesSince_J = JNIEnv.GetMethodID (class_ref, "getChangesSince", "(J)Ljava/util/List;");
			// A single JValue carries the long. Which changes a given p0 selects is decided by the
			// Java method.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Returns an IList of SettingParcel wrapped around the Java List. TransferLocalRef
			// gives the list wrapper the local reference.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingParcel>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getChangesSince_J, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingParcel>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChangesSince", "(J)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for getFlags, which returns a boxed java.lang.Integer rather than a primitive
		/// int.
		/// </summary>
		static Delegate cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		static Delegate GetGetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		static IntPtr n_GetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Integer result goes back as a local reference, so a null Integer from an
			// override reaches Java as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFlags (p0, p1));
			return __ret;
		}

		static IntPtr id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getFlags' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("getFlags", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Integer;", "GetGetFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe global::Java.Lang.Integer GetFlags (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The signature ends in Ljava/lang/Integer;, so the result is an object reference and
			// needs CallObjectMethod rather than CallIntMethod.
			if (id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getFlags", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Integer;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Java.Lang.Integer __ret;
			// GetObject wraps the returned reference as a Java.Lang.Integer. A caller that wants a
			// C# int must unbox it and must handle null when Java returns null.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getFlags_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlags", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Integer;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for getIntValue. Its third parameter is a boxed Integer and its result is a
		/// primitive int.
		/// </summary>
		static Delegate cb_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_;
		static Delegate GetGetIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_Handler ()
		{
			if (cb_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_ == null)
				cb_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int>) n_GetIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_);
			return cb_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_;
		}

		static int n_GetIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The third argument is an object reference here, so it is wrapped with GetObject just
			// like the group and the setting.
			global::Java.Lang.Integer p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p2, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetIntValue (p0, p1, p2);
			return __ret;
		}

		static IntPtr id_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getIntValue' and count(parameter)=3 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting'] and parameter[3][@type='java.lang.Integer']]"
		[Register ("getIntValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Integer;)I", "GetGetIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_Handler")]
		public virtual unsafe int GetIntValue (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Integer p2)
		{
			if (id_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_ == IntPtr.Zero)
				id_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "getIntValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Integer;)I");
			// Three reference slots. p2 is passed as an Integer object, so a C# null there becomes
			// a Java null.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			int __ret;
			// CallIntMethod returns the primitive result directly, with no wrapper to own.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallIntMethod  (Handle, id_getIntValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Integer_, __args);
			else
				__ret = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIntValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Integer;)I"), __args);
			return __ret;
		}

		/// <summary>
		/// Delegate for getLiveChildren. It follows the same pattern as getAllChildren but binds a
		/// different Java method name.
		/// </summary>
		static Delegate cb_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
		static Delegate GetGetLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Handler ()
		{
			if (cb_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ == null)
				cb_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_);
			return cb_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
		}

		/// <summary>
		/// A Java call reaches the managed override with the group wrapped, and the result goes
		/// back to Java as a Set.
		/// </summary>
		static IntPtr n_GetLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaSet<Com.Calmeza.Calbelor.Scanning.Api.ISetting>.ToLocalJniHandle (__this.GetLiveChildren (p0));
			return __ret;
		}

		static IntPtr id_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getLiveChildren' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup']]"
		[Register ("getLiveChildren", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/Set;", "GetGetLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<Com.Calmeza.Calbelor.Scanning.Api.ISetting> GetLiveChildren (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0)
		{
			// Same (SettingGroup) to Set signature as getAllChildren; only the name distinguishes
			// the two cached IDs.
			if (id_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ == IntPtr.Zero)
				id_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ = JNIEnv.GetMethodID (class_ref, "getLiveChildren", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/Set;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::System.Collections.Generic.ICollection<Com.Calmeza.Calbelor.Scanning.Api.ISetting> __ret;
			// The returned Set reference is owned by the JavaSet wrapper in both branches.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaSet<Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getLiveChildren_Lcom_calmeza_calbelor_scanning_api_SettingGroup_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaSet<Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLiveChildren", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/Set;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for the two-argument getValue overload. The three-argument overload below has
		/// its own delegate, ID field and handler.
		/// </summary>
		static Delegate cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		static Delegate GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		static IntPtr n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The result can be any Java object and is converted back to a local reference for the
			// caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetValue (p0, p1));
			return __ret;
		}

		static IntPtr id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getValue' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;", "GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe global::Java.Lang.Object GetValue (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The two-parameter signature selects this overload; the three-parameter signature
			// would resolve to the other getValue.
			if (id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			global::Java.Lang.Object __ret;
			// GetObject<Java.Lang.Object> returns a wrapper for the returned reference typed as
			// Java.Lang.Object, which callers cast as needed.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for getValue(SettingGroup, Setting, Object). Its connector name differs from
		/// the two-argument overload by the Ljava_lang_Object_ suffix.
		/// </summary>
		static Delegate cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
		static Delegate GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler ()
		{
			if (cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == null)
				cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_);
			return cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
		}

		static IntPtr n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The third argument can be any Java object and is wrapped as Java.Lang.Object.
			global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetValue (p0, p1, p2));
			return __ret;
		}

		static IntPtr id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='getValue' and count(parameter)=3 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting'] and parameter[3][@type='java.lang.Object']]"
		[Register ("getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;", "GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler")]
		public virtual unsafe global::Java.Lang.Object GetValue (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Object p2)
		{
			// Cached separately from the two-argument overload, because each JNI method ID belongs
			// to one signature.
			if (id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == IntPtr.Zero)
				id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;");
			// Three slots in Java order, with p2 last.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			global::Java.Lang.Object __ret;
			// Result handling matches the two-argument overload: TransferLocalRef passes the
			// returned reference to the wrapper.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for isDeleted, which returns a boolean to Java.
		/// </summary>
		static Delegate cb_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		static Delegate GetIsDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_IsDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Forwards a Java isDeleted call to the managed IsDeleted with both arguments wrapped. The
		/// bool result needs no conversion.
		/// </summary>
		static bool n_IsDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsDeleted (p0, p1);
			return __ret;
		}

		static IntPtr id_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='isDeleted' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("isDeleted", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Z", "GetIsDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe bool IsDeleted (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// The trailing Z in the signature gives a boolean result, which is read with
			// CallBooleanMethod.
			if (id_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "isDeleted", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Z");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			bool __ret;
			// Both branches return the primitive directly, so no local reference is created.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_isDeleted_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDeleted", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Z"), __args);
			return __ret;
		}

		/// <summary>
		/// Delegate for put, the only callback whose argument is an internal SettingAndValue.
		/// </summary>
		static Delegate cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		static Delegate GetPut_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_Handler ()
		{
			if (cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ == null)
				cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_);
			return cb_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		}

		static void n_Put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming entry is wrapped without taking ownership because the Java caller still
			// holds the reference.
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Put (p0);
		}

		static IntPtr id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='put' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.SettingAndValue']]"
		[Register ("put", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V", "GetPut_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_Handler")]
		public virtual unsafe void Put (global::Com.Calmeza.Calbelor.Scanning.Internal.SettingAndValue p0)
		{
			// put takes one SettingAndValue and returns void.
			if (id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ == IntPtr.Zero)
				id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_ = JNIEnv.GetMethodID (class_ref, "put", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V");
			// One slot holds the entry being stored. Whether it replaces an existing entry is up
			// to the Java method.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The same exact-type test picks virtual or non-virtual dispatch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_put_Lcom_calmeza_calbelor_scanning_internal_SettingAndValue_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "put", "(Lcom/calmeza/calbelor/scanning/internal/SettingAndValue;)V"), __args);
		}

		/// <summary>
		/// Delegate for remove(SettingGroup, Setting). It is separate from delete even though the
		/// two share a signature.
		/// </summary>
		static Delegate cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		static Delegate GetRemove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
		{
			if (cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
				cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
			return cb_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		}

		/// <summary>
		/// Maps the group and setting to managed wrappers and forwards them to the managed Remove.
		/// </summary>
		static void n_Remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0, p1);
		}

		static IntPtr id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingCache']/method[@name='remove' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.api.SettingGroup'] and parameter[2][@type='com.calmeza.calbelor.scanning.api.Setting']]"
		[Register ("remove", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V", "GetRemove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
		public virtual unsafe void Remove (Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
		{
			// remove and delete have identical signatures, so only the method name decides which
			// Java method runs.
			if (id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
				id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "remove", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V");
			// Group at slot 0 and setting at slot 1, matching the Java parameter order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Exactly SettingCache calls virtually; a subclass calls the SettingCache Java
			// implementation non-virtually, which avoids looping back into a managed override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_remove_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "remove", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)V"), __args);
		}

	}
}
