/*
 * Exposes a Java object's scan settings (barcode types, flash light, license keys, overlay view,
 * parent activity, recognition listener, scan area and time stamp) as C# properties and one
 * method, by calling the Java methods through JNI on the peer held in Handle. Each accessor looks
 * up its Java method ID once and keeps it in a static field shared by all instances, then calls
 * either virtually or non-virtually depending on whether the instance is exactly this type or a
 * managed subclass. The static n_ methods run the other way, from Java into the managed members,
 * reached through the handler methods named in each Register attribute. The Recognition event sits
 * on top of RecognitionListener and keeps one listener implementor through a weak reference. A
 * constructor must have set Handle before any member is used, since every call goes through it.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.Views;
using Android.App;
using Java.Interop;

namespace Garralia.Brc.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']"
	[global::Android.Runtime.Register ("garralia/brc/android/BarcodeScanActivityScanParameters", DoNotGenerateAcw=true)]
	public class BarcodeScanActivityScanParameters : global::Java.Lang.Object {

		/// <summary>
		/// Cache for the Java class reference; class_ref passes it by reference to FindClass, so
		/// the looked-up class is stored here and shared by every instance and every member of this
		/// type.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup below and the ThresholdClass override read the Java class through
		/// this property, so all of them depend on the class name given here matching the Java
		/// side.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("garralia/brc/android/BarcodeScanActivityScanParameters", ref java_class_handle);
			}
		}

		/// <summary>
		/// The accessors compare GetType() with ThresholdType; when a managed subclass is in use,
		/// they call the Java method non-virtually on this class, so a subclass override that calls
		/// base reaches the Java implementation instead of dispatching back to itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every accessor: equal means the instance is exactly this type
		/// and the plain virtual JNI call with the cached method ID is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeScanActivityScanParameters); }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer tells the base class whether this
		/// wrapper takes over the passed reference or leaves its owner in charge of releasing it.
		/// </summary>
		protected BarcodeScanActivityScanParameters (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for the one-argument constructor, filled on first use by the
		/// exact-type branch below and reused by later instances.
		/// </summary>
		static IntPtr id_ctor_Lsdt_brc_android_BarcodeScanActivityScanParameters_;
		/// <summary>
		/// Creates a new Java object through its one-argument constructor, passing p0's Java peer;
		/// the base call starts with no handle so the code below decides how the Java side is
		/// created.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lsdt/brc/android/BarcodeScanActivityScanParameters;)V", "")]
		public unsafe BarcodeScanActivityScanParameters (global::Garralia.Brc.Android.BarcodeScanActivityScanParameters p0)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means the Java object exists (for instance when Java
			// created the instance and the managed wrapper is being attached), so a second Java
			// instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// One JValue slot on the stack for the single constructor argument; it lives only for
			// the duration of this call, which is long enough since both creation steps finish
			// before returning.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			// The argument is passed as an object reference taken from p0's Java peer, matching
			// the single object parameter in the constructor signature string.
			__args [0] = new global::Android.Runtime.JValue ((global::Android.Runtime.IJavaObject) p0);
			// For a managed subclass the Java instance is created from the managed type so the
			// Java side is the subclass's own Java class; the signature string picks the
			// constructor there, and no cached ID is used because the class differs per subclass.
			if (GetType () != typeof (BarcodeScanActivityScanParameters)) {
				// Creation is two steps: StartCreateInstance allocates the Java object and
				// SetHandle stores it, taking ownership of the local reference;
				// FinishCreateInstance then runs the constructor on Handle, so SetHandle must come
				// between the two.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lsdt/brc/android/BarcodeScanActivityScanParameters;)V", __args),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lsdt/brc/android/BarcodeScanActivityScanParameters;)V", __args);
				return;
			}

			// The constructor ID is looked up once on the class from class_ref and kept in the
			// static field for every later construction of this exact type.
			if (id_ctor_Lsdt_brc_android_BarcodeScanActivityScanParameters_ == IntPtr.Zero)
				id_ctor_Lsdt_brc_android_BarcodeScanActivityScanParameters_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "<init>", "(Lsdt/brc/android/BarcodeScanActivityScanParameters;)V");
			// Same allocate-then-construct sequence as the subclass branch, but against class_ref
			// with the cached constructor ID instead of a signature lookup on the managed type.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lsdt_brc_android_BarcodeScanActivityScanParameters_, __args),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lsdt_brc_android_BarcodeScanActivityScanParameters_, __args);
		}

		/// <summary>
		/// Method ID of the parameterless constructor, cached on first exact-type construction.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java object with the parameterless constructor, following the same steps
		/// as the one-argument constructor above but with an empty argument array.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BarcodeScanActivityScanParameters ()
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the base already attached a Java object to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Subclass path: the Java instance comes from the managed type's own Java class, so
			// overrides declared in the subclass can be reached from Java.
			if (GetType () != typeof (BarcodeScanActivityScanParameters)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V", new global::Android.Runtime.JValue [0]),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V", new global::Android.Runtime.JValue [0]);
				return;
			}

			// Lazily fills the cached constructor ID; after the first exact-type construction the
			// lookup is skipped.
			if (id_ctor == IntPtr.Zero)
				id_ctor = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// SetHandle takes over the new local reference before FinishCreateInstance runs the
			// constructor on it.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor, new global::Android.Runtime.JValue [0]),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new global::Android.Runtime.JValue [0]);
		}

		/// <summary>
		/// Holds the delegate that lets Java call into the managed BarcodeTypes getter; created
		/// once and returned on every later request so the same callable wrapper is reused.
		/// </summary>
		static Delegate cb_getBarcodeTypes;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the getter's Register attribute; the runtime calls it to
		/// obtain the native entry point for getBarcodeTypes when a managed subclass registers its
		/// overrides.
		/// </summary>
		static Delegate GetGetBarcodeTypesHandler ()
		{
			if (cb_getBarcodeTypes == null)
				cb_getBarcodeTypes = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBarcodeTypes);
			return cb_getBarcodeTypes;
		}

		/// <summary>
		/// Entry point from Java: finds the managed object for native__this without taking over the
		/// reference, then reads the virtual property, so a subclass override decides the value
		/// returned to Java.
		/// </summary>
		static int n_GetBarcodeTypes (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.BarcodeTypes;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed BarcodeTypes setter, built on first
		/// request like the getter's.
		/// </summary>
		static Delegate cb_setBarcodeTypes_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setter's Register attribute for setBarcodeTypes.
		/// </summary>
		static Delegate GetSetBarcodeTypes_IHandler ()
		{
			if (cb_setBarcodeTypes_I == null)
				cb_setBarcodeTypes_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBarcodeTypes_I);
			return cb_setBarcodeTypes_I;
		}

		/// <summary>
		/// Entry point from Java for setBarcodeTypes; maps native__this to its managed wrapper and
		/// assigns p0 through the virtual property.
		/// </summary>
		static void n_SetBarcodeTypes_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.BarcodeTypes = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the Java getter and setter, each looked up the first time its accessor
		/// runs and then shared by all instances.
		/// </summary>
		static IntPtr id_getBarcodeTypes;
		static IntPtr id_setBarcodeTypes_I;
		/// <summary>
		/// Integer value read and written on the Java object; the C# side keeps no copy, so each
		/// read is a fresh JNI call and each write goes straight to Java.
		/// </summary>
		public virtual unsafe int BarcodeTypes {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getBarcodeTypes' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBarcodeTypes", "()I", "GetGetBarcodeTypesHandler")]
			get {
				// Lookup happens on class_ref, so the cached ID belongs to this class and is valid
				// for the virtual call below.
				if (id_getBarcodeTypes == IntPtr.Zero)
					id_getBarcodeTypes = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getBarcodeTypes", "()I");

				// Exact type: virtual call with the cached ID. Subclass: non-virtual call on
				// ThresholdClass, with its method ID looked up on every call in that branch rather
				// than cached.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallIntMethod (Handle, id_getBarcodeTypes);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getBarcodeTypes", "()I"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setBarcodeTypes' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setBarcodeTypes", "(I)V", "GetSetBarcodeTypes_IHandler")]
			set {
				// Setter ID cached on first write, independent of whether the getter has run.
				if (id_setBarcodeTypes_I == IntPtr.Zero)
					id_setBarcodeTypes_I = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setBarcodeTypes", "(I)V");

				// Single stack slot holding the int argument for the (I)V signature.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new global::Android.Runtime.JValue (value);

				// Same dispatch rule as the getter: virtual for the exact type, non-virtual on
				// this class for a managed subclass.
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setBarcodeTypes_I, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setBarcodeTypes", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed EnableFlashLight getter.
		/// </summary>
		static Delegate cb_getEnableFlashLight;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getEnableFlashLight Register attribute.
		/// </summary>
		static Delegate GetGetEnableFlashLightHandler ()
		{
			if (cb_getEnableFlashLight == null)
				cb_getEnableFlashLight = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetEnableFlashLight);
			return cb_getEnableFlashLight;
		}

		/// <summary>
		/// Java-to-managed entry for getEnableFlashLight; the returned bool comes from the virtual
		/// property, so overrides apply.
		/// </summary>
		static bool n_GetEnableFlashLight (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.EnableFlashLight;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed EnableFlashLight setter.
		/// </summary>
		static Delegate cb_setEnableFlashLight_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setEnableFlashLight Register attribute.
		/// </summary>
		static Delegate GetSetEnableFlashLight_ZHandler ()
		{
			if (cb_setEnableFlashLight_Z == null)
				cb_setEnableFlashLight_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableFlashLight_Z);
			return cb_setEnableFlashLight_Z;
		}

		/// <summary>
		/// Java-to-managed entry for setEnableFlashLight; passes p0 into the virtual property on
		/// the wrapper found for native__this.
		/// </summary>
		static void n_SetEnableFlashLight_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.EnableFlashLight = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter method IDs for the flash-light flag, cached separately on first use.
		/// </summary>
		static IntPtr id_getEnableFlashLight;
		static IntPtr id_setEnableFlashLight_Z;
		/// <summary>
		/// Boolean flag kept only on the Java object; reading and writing each cross JNI once.
		/// </summary>
		public virtual unsafe bool EnableFlashLight {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getEnableFlashLight' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getEnableFlashLight", "()Z", "GetGetEnableFlashLightHandler")]
			get {
				// Looks up the ()Z getter on the class the first time any instance reads the flag.
				if (id_getEnableFlashLight == IntPtr.Zero)
					id_getEnableFlashLight = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getEnableFlashLight", "()Z");

				// Exact type calls virtually with the cached ID; a subclass calls this class's
				// Java implementation directly.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallBooleanMethod (Handle, id_getEnableFlashLight);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getEnableFlashLight", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setEnableFlashLight' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setEnableFlashLight", "(Z)V", "GetSetEnableFlashLight_ZHandler")]
			set {
				// Caches the (Z)V setter ID on first write.
				if (id_setEnableFlashLight_Z == IntPtr.Zero)
					id_setEnableFlashLight_Z = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setEnableFlashLight", "(Z)V");

				// One stack slot carrying the bool argument to Java.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new global::Android.Runtime.JValue (value);

				// Dispatch follows the same exact-type versus subclass rule as the getter.
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setEnableFlashLight_Z, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setEnableFlashLight", "(Z)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed IsCustomScanArea getter.
		/// </summary>
		static Delegate cb_isCustomScanArea;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the isCustomScanArea Register attribute.
		/// </summary>
		static Delegate GetIsCustomScanAreaHandler ()
		{
			if (cb_isCustomScanArea == null)
				cb_isCustomScanArea = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCustomScanArea);
			return cb_isCustomScanArea;
		}

		/// <summary>
		/// Java-to-managed entry for isCustomScanArea; returns the virtual property's value for the
		/// wrapper of native__this.
		/// </summary>
		static bool n_IsCustomScanArea (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.IsCustomScanArea;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for isCustomScanArea, cached on first read.
		/// </summary>
		static IntPtr id_isCustomScanArea;
		/// <summary>
		/// Read-only here: this type declares no setter for it.
		/// </summary>
		public virtual bool IsCustomScanArea {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='isCustomScanArea' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isCustomScanArea", "()Z", "GetIsCustomScanAreaHandler")]
			get {
				// Looks up the ()Z method once on the class from class_ref.
				if (id_isCustomScanArea == IntPtr.Zero)
					id_isCustomScanArea = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "isCustomScanArea", "()Z");

				// Virtual call for the exact type, non-virtual call on this class for a managed
				// subclass.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallBooleanMethod (Handle, id_isCustomScanArea);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "isCustomScanArea", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed LicenseKey getter.
		/// </summary>
		static Delegate cb_getLicenseKey;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getLicenseKey Register attribute.
		/// </summary>
		static Delegate GetGetLicenseKeyHandler ()
		{
			if (cb_getLicenseKey == null)
				cb_getLicenseKey = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLicenseKey);
			return cb_getLicenseKey;
		}

		/// <summary>
		/// Java-to-managed entry for getLicenseKey; the managed string is turned into a new Java
		/// string and that local reference is what Java receives as the return value.
		/// </summary>
		static IntPtr n_GetLicenseKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.LicenseKey);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed LicenseKey setter.
		/// </summary>
		static Delegate cb_setLicenseKey_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setLicenseKey Register attribute.
		/// </summary>
		static Delegate GetSetLicenseKey_Ljava_lang_String_Handler ()
		{
			if (cb_setLicenseKey_Ljava_lang_String_ == null)
				cb_setLicenseKey_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLicenseKey_Ljava_lang_String_);
			return cb_setLicenseKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for setLicenseKey; the Java string is copied into a managed string
		/// without taking over native_p0, which stays owned by the Java caller.
		/// </summary>
		static void n_SetLicenseKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.LicenseKey = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the string getter and setter, cached on first use.
		/// </summary>
		static IntPtr id_getLicenseKey;
		static IntPtr id_setLicenseKey_Ljava_lang_String_;
		/// <summary>
		/// String value stored on the Java object; every read copies the Java string into a new
		/// managed string.
		/// </summary>
		public virtual unsafe string LicenseKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getLicenseKey' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLicenseKey", "()Ljava/lang/String;", "GetGetLicenseKeyHandler")]
			get {
				// Looks up the getter returning a java.lang.String once on the class.
				if (id_getLicenseKey == IntPtr.Zero)
					id_getLicenseKey = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getLicenseKey", "()Ljava/lang/String;");

				// GetString with TransferLocalRef converts the returned Java string and takes over
				// its local reference, so no local reference from this call is left behind.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.GetString (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getLicenseKey), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JNIEnv.GetString (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getLicenseKey", "()Ljava/lang/String;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setLicenseKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setLicenseKey", "(Ljava/lang/String;)V", "GetSetLicenseKey_Ljava_lang_String_Handler")]
			set {
				// Caches the setter's method ID on first write.
				if (id_setLicenseKey_Ljava_lang_String_ == IntPtr.Zero)
					id_setLicenseKey_Ljava_lang_String_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setLicenseKey", "(Ljava/lang/String;)V");
				// Makes a Java string from the managed value; this local reference belongs to this
				// setter and is released below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				// The try block makes sure the local reference is deleted even if the Java call
				// throws.
				try {
					// One stack slot carrying the Java string reference as the only argument.
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
					__args [0] = new global::Android.Runtime.JValue (native_value);

					// Same exact-type versus subclass dispatch as the other accessors.
					if (GetType () == ThresholdType)
						global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setLicenseKey_Ljava_lang_String_, __args);
					else
						global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setLicenseKey", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Releases the Java string made above; the Java object keeps its own reference
					// if it stored the value.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed LicenseUpgradeKey getter.
		/// </summary>
		static Delegate cb_getLicenseUpgradeKey;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getLicenseUpgradeKey Register attribute.
		/// </summary>
		static Delegate GetGetLicenseUpgradeKeyHandler ()
		{
			if (cb_getLicenseUpgradeKey == null)
				cb_getLicenseUpgradeKey = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLicenseUpgradeKey);
			return cb_getLicenseUpgradeKey;
		}

		/// <summary>
		/// Java-to-managed entry for getLicenseUpgradeKey; returns a new local Java string built
		/// from the managed property.
		/// </summary>
		static IntPtr n_GetLicenseUpgradeKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.LicenseUpgradeKey);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed LicenseUpgradeKey setter.
		/// </summary>
		static Delegate cb_setLicenseUpgradeKey_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setLicenseUpgradeKey Register attribute.
		/// </summary>
		static Delegate GetSetLicenseUpgradeKey_Ljava_lang_String_Handler ()
		{
			if (cb_setLicenseUpgradeKey_Ljava_lang_String_ == null)
				cb_setLicenseUpgradeKey_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLicenseUpgradeKey_Ljava_lang_String_);
			return cb_setLicenseUpgradeKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for setLicenseUpgradeKey; copies the Java string into a managed
		/// one without taking over native_p0.
		/// </summary>
		static void n_SetLicenseUpgradeKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.LicenseUpgradeKey = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter method IDs for the second string value, cached on first use.
		/// </summary>
		static IntPtr id_getLicenseUpgradeKey;
		static IntPtr id_setLicenseUpgradeKey_Ljava_lang_String_;
		/// <summary>
		/// Works the same way as LicenseKey: each read copies a Java string, each write makes and
		/// then releases a temporary Java string.
		/// </summary>
		public virtual unsafe string LicenseUpgradeKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getLicenseUpgradeKey' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLicenseUpgradeKey", "()Ljava/lang/String;", "GetGetLicenseUpgradeKeyHandler")]
			get {
				// Looks up the string getter once on the class.
				if (id_getLicenseUpgradeKey == IntPtr.Zero)
					id_getLicenseUpgradeKey = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getLicenseUpgradeKey", "()Ljava/lang/String;");

				// TransferLocalRef lets GetString take over and release the returned local
				// reference after copying it.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.GetString (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getLicenseUpgradeKey), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JNIEnv.GetString (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getLicenseUpgradeKey", "()Ljava/lang/String;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setLicenseUpgradeKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setLicenseUpgradeKey", "(Ljava/lang/String;)V", "GetSetLicenseUpgradeKey_Ljava_lang_String_Handler")]
			set {
				// Caches the setter ID on first write.
				if (id_setLicenseUpgradeKey_Ljava_lang_String_ == IntPtr.Zero)
					id_setLicenseUpgradeKey_Ljava_lang_String_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setLicenseUpgradeKey", "(Ljava/lang/String;)V");
				// Temporary Java string for the argument, deleted in the finally block below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				// Guards the temporary reference so it is released whether or not the Java call
				// succeeds.
				try {
					// Stack slot for the single string argument.
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
					__args [0] = new global::Android.Runtime.JValue (native_value);

					// Exact type calls virtually; a subclass calls this class's Java setter
					// directly.
					if (GetType () == ThresholdType)
						global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setLicenseUpgradeKey_Ljava_lang_String_, __args);
					else
						global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setLicenseUpgradeKey", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Frees the temporary Java string created for this call.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed OverlayView getter.
		/// </summary>
		static Delegate cb_getOverlayView;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getOverlayView Register attribute.
		/// </summary>
		static Delegate GetGetOverlayViewHandler ()
		{
			if (cb_getOverlayView == null)
				cb_getOverlayView = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOverlayView);
			return cb_getOverlayView;
		}

		/// <summary>
		/// Java-to-managed entry for getOverlayView; hands back a local reference to the Java peer
		/// of the view the managed property returns.
		/// </summary>
		static IntPtr n_GetOverlayView (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.OverlayView);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed OverlayView setter.
		/// </summary>
		static Delegate cb_setOverlayView_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setOverlayView Register attribute.
		/// </summary>
		static Delegate GetSetOverlayView_Landroid_view_View_Handler ()
		{
			if (cb_setOverlayView_Landroid_view_View_ == null)
				cb_setOverlayView_Landroid_view_View_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOverlayView_Landroid_view_View_);
			return cb_setOverlayView_Landroid_view_View_;
		}

		/// <summary>
		/// Java-to-managed entry for setOverlayView; wraps native_p0 as a View without taking over
		/// the reference, then assigns it through the virtual property.
		/// </summary>
		static void n_SetOverlayView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OverlayView = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the view getter and setter, cached on first use.
		/// </summary>
		static IntPtr id_getOverlayView;
		static IntPtr id_setOverlayView_Landroid_view_View_;
		/// <summary>
		/// The view object lives on the Java side; the managed property returns a wrapper for
		/// whatever Java currently holds.
		/// </summary>
		public virtual unsafe global::Android.Views.View OverlayView {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getOverlayView' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getOverlayView", "()Landroid/view/View;", "GetGetOverlayViewHandler")]
			get {
				// Looks up the getter returning android.view.View once on the class.
				if (id_getOverlayView == IntPtr.Zero)
					id_getOverlayView = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getOverlayView", "()Landroid/view/View;");

				// GetObject wraps the returned local reference as a View and, with
				// TransferLocalRef, takes ownership of it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getOverlayView), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getOverlayView", "()Landroid/view/View;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setOverlayView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
			[global::Android.Runtime.Register ("setOverlayView", "(Landroid/view/View;)V", "GetSetOverlayView_Landroid_view_View_Handler")]
			set {
				// Caches the view setter ID on first write.
				if (id_setOverlayView_Landroid_view_View_ == IntPtr.Zero)
					id_setOverlayView_Landroid_view_View_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setOverlayView", "(Landroid/view/View;)V");

				// Stack slot for the view argument.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				// The value is passed as its Java peer reference, cast to IJavaObject so the
				// object-reference JValue constructor is used.
				__args [0] = new global::Android.Runtime.JValue ((global::Android.Runtime.IJavaObject) value);

				// Same virtual versus non-virtual choice as every other accessor in this type.
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setOverlayView_Landroid_view_View_, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setOverlayView", "(Landroid/view/View;)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed ParentActivity getter.
		/// </summary>
		static Delegate cb_getParentActivity;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getParentActivity Register attribute.
		/// </summary>
		static Delegate GetGetParentActivityHandler ()
		{
			if (cb_getParentActivity == null)
				cb_getParentActivity = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParentActivity);
			return cb_getParentActivity;
		}

		/// <summary>
		/// Java-to-managed entry for getParentActivity; returns a local reference to the Java peer
		/// of the managed property's activity.
		/// </summary>
		static IntPtr n_GetParentActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ParentActivity);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed ParentActivity setter.
		/// </summary>
		static Delegate cb_setParentActivity_Landroid_app_Activity_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setParentActivity Register attribute.
		/// </summary>
		static Delegate GetSetParentActivity_Landroid_app_Activity_Handler ()
		{
			if (cb_setParentActivity_Landroid_app_Activity_ == null)
				cb_setParentActivity_Landroid_app_Activity_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParentActivity_Landroid_app_Activity_);
			return cb_setParentActivity_Landroid_app_Activity_;
		}

		/// <summary>
		/// Java-to-managed entry for setParentActivity; wraps native_p0 as an Activity without
		/// taking over the reference and assigns it.
		/// </summary>
		static void n_SetParentActivity_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ParentActivity = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the activity getter and setter, cached on first use.
		/// </summary>
		static IntPtr id_getParentActivity;
		static IntPtr id_setParentActivity_Landroid_app_Activity_;
		/// <summary>
		/// Activity reference held by the Java object; reads return a managed wrapper for it.
		/// </summary>
		public virtual unsafe global::Android.App.Activity ParentActivity {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getParentActivity' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getParentActivity", "()Landroid/app/Activity;", "GetGetParentActivityHandler")]
			get {
				// Looks up the getter returning android.app.Activity once on the class.
				if (id_getParentActivity == IntPtr.Zero)
					id_getParentActivity = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getParentActivity", "()Landroid/app/Activity;");

				// The returned local reference is wrapped as an Activity and owned by that wrapper
				// through TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getParentActivity), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getParentActivity", "()Landroid/app/Activity;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setParentActivity' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
			[global::Android.Runtime.Register ("setParentActivity", "(Landroid/app/Activity;)V", "GetSetParentActivity_Landroid_app_Activity_Handler")]
			set {
				// Caches the activity setter ID on first write.
				if (id_setParentActivity_Landroid_app_Activity_ == IntPtr.Zero)
					id_setParentActivity_Landroid_app_Activity_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setParentActivity", "(Landroid/app/Activity;)V");

				// Stack slot for the activity argument.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				// Passes the activity's Java peer reference through the object-reference JValue
				// constructor.
				__args [0] = new global::Android.Runtime.JValue ((global::Android.Runtime.IJavaObject) value);

				// Virtual call for the exact type, non-virtual call on this class for a subclass.
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setParentActivity_Landroid_app_Activity_, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setParentActivity", "(Landroid/app/Activity;)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed RecognitionListener getter.
		/// </summary>
		static Delegate cb_getRecognitionListener;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getRecognitionListener Register attribute.
		/// </summary>
		static Delegate GetGetRecognitionListenerHandler ()
		{
			if (cb_getRecognitionListener == null)
				cb_getRecognitionListener = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRecognitionListener);
			return cb_getRecognitionListener;
		}

		/// <summary>
		/// Java-to-managed entry for getRecognitionListener; returns a local reference to the Java
		/// peer of the managed listener.
		/// </summary>
		static IntPtr n_GetRecognitionListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.RecognitionListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed RecognitionListener setter.
		/// </summary>
		static Delegate cb_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setRecognitionListener Register attribute.
		/// </summary>
		static Delegate GetSetRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_Handler ()
		{
			if (cb_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_ == null)
				cb_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_);
			return cb_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_;
		}

		/// <summary>
		/// Java-to-managed entry for setRecognitionListener; wraps native_p0 as the listener
		/// interface without taking over the reference, then assigns it.
		/// </summary>
		static void n_SetRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener p0 = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.RecognitionListener = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the listener getter and setter, cached on first use.
		/// </summary>
		static IntPtr id_getRecognitionListener;
		static IntPtr id_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_;
		/// <summary>
		/// Single listener slot on the Java object; the Recognition event below writes to this same
		/// slot, so setting it directly replaces any listener the event installed.
		/// </summary>
		public virtual unsafe global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener RecognitionListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getRecognitionListener' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRecognitionListener", "()Lsdt/brc/android/OnBarcodeScanActivityRecognitionListener;", "GetGetRecognitionListenerHandler")]
			get {
				// Looks up the listener getter once on the class, using the signature string given
				// here.
				if (id_getRecognitionListener == IntPtr.Zero)
					id_getRecognitionListener = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getRecognitionListener", "()Lsdt/brc/android/OnBarcodeScanActivityRecognitionListener;");

				// GetObject wraps the returned local reference as the listener interface and takes
				// ownership of that reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getRecognitionListener), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getRecognitionListener", "()Lsdt/brc/android/OnBarcodeScanActivityRecognitionListener;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setRecognitionListener' and count(parameter)=1 and parameter[1][@type='garralia.brc.android.OnBarcodeScanActivityRecognitionListener']]"
			[global::Android.Runtime.Register ("setRecognitionListener", "(Lsdt/brc/android/OnBarcodeScanActivityRecognitionListener;)V", "GetSetRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_Handler")]
			set {
				// Caches the listener setter ID on first write.
				if (id_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_ == IntPtr.Zero)
					id_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setRecognitionListener", "(Lsdt/brc/android/OnBarcodeScanActivityRecognitionListener;)V");

				// Stack slot for the listener argument.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				// The listener is passed as its Java peer reference through the object-reference
				// JValue constructor.
				__args [0] = new global::Android.Runtime.JValue ((global::Android.Runtime.IJavaObject) value);

				// Exact type calls virtually; a subclass calls this class's Java setter directly.
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setRecognitionListener_Lsdt_brc_android_OnBarcodeScanActivityRecognitionListener_, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setRecognitionListener", "(Lsdt/brc/android/OnBarcodeScanActivityRecognitionListener;)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed ScanAreaRelativeHeight getter.
		/// </summary>
		static Delegate cb_getScanAreaRelativeHeight;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getScanAreaRelativeHeight Register attribute.
		/// </summary>
		static Delegate GetGetScanAreaRelativeHeightHandler ()
		{
			if (cb_getScanAreaRelativeHeight == null)
				cb_getScanAreaRelativeHeight = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetScanAreaRelativeHeight);
			return cb_getScanAreaRelativeHeight;
		}

		/// <summary>
		/// Java-to-managed entry for getScanAreaRelativeHeight; returns the virtual property's
		/// float.
		/// </summary>
		static float n_GetScanAreaRelativeHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.ScanAreaRelativeHeight;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the height getter, cached on first read.
		/// </summary>
		static IntPtr id_getScanAreaRelativeHeight;
		/// <summary>
		/// Read-only float from the Java object; this type declares no setter for it, and
		/// SetCustomScanArea is the only call here that passes area values to Java.
		/// </summary>
		public virtual float ScanAreaRelativeHeight {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getScanAreaRelativeHeight' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getScanAreaRelativeHeight", "()F", "GetGetScanAreaRelativeHeightHandler")]
			get {
				// Looks up the ()F getter once on the class.
				if (id_getScanAreaRelativeHeight == IntPtr.Zero)
					id_getScanAreaRelativeHeight = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getScanAreaRelativeHeight", "()F");

				// Virtual float call for the exact type, non-virtual on this class for a subclass.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallFloatMethod (Handle, id_getScanAreaRelativeHeight);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getScanAreaRelativeHeight", "()F"));
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed ScanAreaRelativeWidth getter.
		/// </summary>
		static Delegate cb_getScanAreaRelativeWidth;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getScanAreaRelativeWidth Register attribute.
		/// </summary>
		static Delegate GetGetScanAreaRelativeWidthHandler ()
		{
			if (cb_getScanAreaRelativeWidth == null)
				cb_getScanAreaRelativeWidth = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetScanAreaRelativeWidth);
			return cb_getScanAreaRelativeWidth;
		}

		/// <summary>
		/// Java-to-managed entry for getScanAreaRelativeWidth; returns the virtual property's
		/// float.
		/// </summary>
		static float n_GetScanAreaRelativeWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.ScanAreaRelativeWidth;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the width getter, cached on first read.
		/// </summary>
		static IntPtr id_getScanAreaRelativeWidth;
		/// <summary>
		/// Read-only float, read fresh from Java on every access.
		/// </summary>
		public virtual float ScanAreaRelativeWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getScanAreaRelativeWidth' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getScanAreaRelativeWidth", "()F", "GetGetScanAreaRelativeWidthHandler")]
			get {
				// Looks up the ()F getter once on the class.
				if (id_getScanAreaRelativeWidth == IntPtr.Zero)
					id_getScanAreaRelativeWidth = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getScanAreaRelativeWidth", "()F");

				// Same dispatch rule as the height getter above.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallFloatMethod (Handle, id_getScanAreaRelativeWidth);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getScanAreaRelativeWidth", "()F"));
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed ShowScanArea getter.
		/// </summary>
		static Delegate cb_getShowScanArea;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getShowScanArea Register attribute.
		/// </summary>
		static Delegate GetGetShowScanAreaHandler ()
		{
			if (cb_getShowScanArea == null)
				cb_getShowScanArea = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetShowScanArea);
			return cb_getShowScanArea;
		}

		/// <summary>
		/// Java-to-managed entry for getShowScanArea; returns the virtual property's bool.
		/// </summary>
		static bool n_GetShowScanArea (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.ShowScanArea;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls into the managed ShowScanArea setter.
		/// </summary>
		static Delegate cb_setShowScanArea_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setShowScanArea Register attribute.
		/// </summary>
		static Delegate GetSetShowScanArea_ZHandler ()
		{
			if (cb_setShowScanArea_Z == null)
				cb_setShowScanArea_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShowScanArea_Z);
			return cb_setShowScanArea_Z;
		}

		/// <summary>
		/// Java-to-managed entry for setShowScanArea; assigns p0 through the virtual property.
		/// </summary>
		static void n_SetShowScanArea_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ShowScanArea = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter method IDs for the flag, cached separately on first use.
		/// </summary>
		static IntPtr id_getShowScanArea;
		static IntPtr id_setShowScanArea_Z;
		/// <summary>
		/// Boolean flag kept only on the Java object; each access is one JNI call.
		/// </summary>
		public virtual unsafe bool ShowScanArea {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getShowScanArea' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getShowScanArea", "()Z", "GetGetShowScanAreaHandler")]
			get {
				// Looks up the ()Z getter once on the class.
				if (id_getShowScanArea == IntPtr.Zero)
					id_getShowScanArea = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getShowScanArea", "()Z");

				// Virtual call for the exact type, non-virtual on this class for a subclass.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallBooleanMethod (Handle, id_getShowScanArea);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getShowScanArea", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setShowScanArea' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setShowScanArea", "(Z)V", "GetSetShowScanArea_ZHandler")]
			set {
				// Caches the (Z)V setter ID on first write.
				if (id_setShowScanArea_Z == IntPtr.Zero)
					id_setShowScanArea_Z = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setShowScanArea", "(Z)V");

				// Stack slot carrying the bool argument.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new global::Android.Runtime.JValue (value);

				// Same exact-type versus subclass dispatch as the getter.
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setShowScanArea_Z, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setShowScanArea", "(Z)V"), __args);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed TimeStamp getter.
		/// </summary>
		static Delegate cb_getTimeStamp;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getTimeStamp Register attribute.
		/// </summary>
		static Delegate GetGetTimeStampHandler ()
		{
			if (cb_getTimeStamp == null)
				cb_getTimeStamp = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimeStamp);
			return cb_getTimeStamp;
		}

		/// <summary>
		/// Java-to-managed entry for getTimeStamp; returns the virtual property's long.
		/// </summary>
		static long n_GetTimeStamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.TimeStamp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the time-stamp getter, cached on first read.
		/// </summary>
		static IntPtr id_getTimeStamp;
		/// <summary>
		/// Read-only 64-bit value from the Java object, matching the J return type in the
		/// signature; no setter is declared here.
		/// </summary>
		public virtual long TimeStamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='getTimeStamp' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTimeStamp", "()J", "GetGetTimeStampHandler")]
			get {
				// Looks up the ()J getter once on the class.
				if (id_getTimeStamp == IntPtr.Zero)
					id_getTimeStamp = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getTimeStamp", "()J");

				// CallLongMethod for the exact type, its non-virtual form on this class for a
				// subclass.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallLongMethod (Handle, id_getTimeStamp);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getTimeStamp", "()J"));
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into the managed SetCustomScanArea method.
		/// </summary>
		static Delegate cb_setCustomScanArea_FF;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the setCustomScanArea Register attribute.
		/// </summary>
		static Delegate GetSetCustomScanArea_FFHandler ()
		{
			if (cb_setCustomScanArea_FF == null)
				cb_setCustomScanArea_FF = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_SetCustomScanArea_FF);
			return cb_setCustomScanArea_FF;
		}

		/// <summary>
		/// Java-to-managed entry for setCustomScanArea; forwards both floats in the same order to
		/// the virtual method, so a subclass override receives them.
		/// </summary>
		static void n_SetCustomScanArea_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Garralia.Brc.Android.BarcodeScanActivityScanParameters __this = global::Java.Lang.Object.GetObject<global::Garralia.Brc.Android.BarcodeScanActivityScanParameters> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetCustomScanArea (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the two-float setter, cached on first call.
		/// </summary>
		static IntPtr id_setCustomScanArea_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='garralia.brc.android']/class[@name='BarcodeScanActivityScanParameters']/method[@name='setCustomScanArea' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("setCustomScanArea", "(FF)V", "GetSetCustomScanArea_FFHandler")]
		public virtual unsafe void SetCustomScanArea (float p0, float p1)
		{
			// Looks up the (FF)V method once on the class from class_ref.
			if (id_setCustomScanArea_FF == IntPtr.Zero)
				id_setCustomScanArea_FF = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "setCustomScanArea", "(FF)V");

			// Two stack slots, one per float argument.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
			// Slot order must follow the (FF)V signature: p0 goes first and p1 second; swapping
			// them would pass the values to the wrong Java parameters.
			__args [0] = new global::Android.Runtime.JValue (p0);
			__args [1] = new global::Android.Runtime.JValue (p1);

			// Virtual call for the exact type, non-virtual on this class for a subclass.
			if (GetType () == ThresholdType)
				global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_setCustomScanArea_FF, __args);
			else
				global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "setCustomScanArea", "(FF)V"), __args);
		}

		/// <summary>
		/// C# event over the Java listener slot. Adding a handler reuses the implementor held in
		/// the weak reference or creates one with this object as its owner, assigns that
		/// implementor to RecognitionListener, and attaches the handler to it.
		/// </summary>
		public event System.EventHandler<BarcodeScanActivityRecognitionEventArgs> Recognition {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener, global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListenerImplementor> (
						ref weak_implementor___SetRecognitionListener,
						__CreateIOnBarcodeScanActivityRecognitionListenerImplementor,
						(v) => { RecognitionListener = v; },
						(h) => { h.Handler += value; }
						);
			}
			// Removing detaches the handler from the implementor; once the implementor reports it
			// has no handlers left, RecognitionListener is set to null on the Java object.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener, global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListenerImplementor> (
						ref weak_implementor___SetRecognitionListener,
						global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListenerImplementor.__IsEmpty,
						(v) => { RecognitionListener = null; },
						(h) => { h.Handler -= value; });
			}
		}

		/// <summary>
		/// Holds the current listener implementor without keeping it alive from this side, so
		/// repeated subscriptions share one implementor while it still exists.
		/// </summary>
		WeakReference weak_implementor___SetRecognitionListener;


		/// <summary>
		/// Factory used by the event's add accessor; passes this object to the implementor's
		/// constructor so each implementor is tied to this parameter object.
		/// </summary>
		global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListenerImplementor __CreateIOnBarcodeScanActivityRecognitionListenerImplementor ()
		{
			return new global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListenerImplementor (this);
		}		



	}
}
