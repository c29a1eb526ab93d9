/*
 * Exposes a Java barcode-scanning API to C# through JNI: ScanManager and its nested types each
 * hold a Java object by handle and forward every property and method to the matching Java method,
 * which is looked up once by name and JNI descriptor and cached in a static field. Calls flow from
 * C# into Java through JNIEnv. When a C# subclass overrides a member, Java calls back through the
 * static n_ methods, whose delegates the Get…Handler methods named in each Register attribute
 * create on first use. Each member compares GetType() with ThresholdType to choose a virtual JNI
 * call or a nonvirtual call on ThresholdClass, so an override that calls base reaches Java's own
 * body instead of looping back. Java notifications reach C# through subclasses of ApiCallback and
 * ScannerCallback, through IScanStatusListener implementations, or through
 * IScanStatusListenerImplementor, which raises each status on its Handler.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	/// <summary>
	/// Wraps the Java ScanManager class named in the attribute. DoNotGenerateAcw stops the build
	/// from emitting a second Java class for this type, because the registered Java class already
	/// exists and is what Java code sees. A managed instance either creates a new Java object
	/// through the Context constructor or is attached by the runtime to a Java object that already
	/// exists.
	/// </summary>
	[Register ("com/calmeza/calbelor/scanning/api/ScanManager", DoNotGenerateAcw=true)]
	public class ScanManager : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference shared by every ScanManager wrapper. It is zero until class_ref is
		/// first read and is then kept, so later reads skip the class search.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and stores it in java_class_handle through the
		/// ref argument. Every cached method ID in ScanManager is looked up against this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own method bodies count as the bound implementation. Members target
		/// it for nonvirtual calls when the wrapper is a C# subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every member compares this with GetType(). Equal means the object is exactly this
		/// wrapper type, so a plain virtual JNI call is used. Different means a C# subclass is
		/// involved and the nonvirtual path is taken.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ScanManager); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java ScanManager that already exists. transfer states
		/// whether this wrapper takes over the given reference or leaves it with its current owner.
		/// </summary>
		protected ScanManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java constructor that takes a Context. It is looked up on the first
		/// construction of an exact ScanManager and reused afterwards. The subclass path never
		/// reads it.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		/// <summary>
		/// Creates a new Java ScanManager for the Context p0. The descriptor
		/// (Landroid/content/Context;)V reads as one Context parameter and a void return, which is
		/// why exactly one JValue slot is filled below.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ScanManager (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means Java already built the object and the runtime is attaching
			// this managed peer to it. Creating a second Java object here would leave the first
			// one without its peer.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments go in a stack array of JValue, so no heap allocation or pinning is
			// needed. Slot order must follow the parameter order of the descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A C# subclass must be backed by an instance of its own Java wrapper class, so that
			// Java calls to overridden members come back into C#. The cached constructor ID
			// belongs to the base class and cannot create that instance.
			if (GetType () != typeof (ScanManager)) {
				// StartCreateInstance creates the instance from the managed type and the
				// descriptor. TransferLocalRef lets SetHandle take over the returned local
				// reference instead of leaving it in the current JNI frame.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same argument array after the handle is set.
				// Any callback that the constructor makes can therefore already find this managed
				// peer.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// Path for an exact ScanManager: resolve the constructor ID once, then create and
			// initialise the Java object in the same two steps as the subclass path.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// From here the wrapper owns the returned reference, so it must not be deleted
			// separately.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Delegate that Java calls when a C# subclass overrides AvailableScanners. It stays null
		/// until its handler method first runs and is then reused for every later registration.
		/// </summary>
		static Delegate cb_getAvailableScanners;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the AvailableScanners getter. The runtime calls it
		/// when it binds a C# override to the Java method, and it builds the delegate around
		/// n_GetAvailableScanners only once.
		/// </summary>
		static Delegate GetGetAvailableScannersHandler ()
		{
			// CreateDelegate wraps the static method in the runtime's marshaling layer, so the
			// method can be entered from Java as a native callback.
			if (cb_getAvailableScanners == null)
				cb_getAvailableScanners = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAvailableScanners);
			return cb_getAvailableScanners;
		}

		/// <summary>
		/// Entry point from Java for an overridden getter. It finds or creates the managed peer for
		/// native__this, reads the C# property, and returns the list to the JNI caller as a Java
		/// List.
		/// </summary>
		static IntPtr n_GetAvailableScanners (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the calling JNI frame; the
			// managed side only borrows it.
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed list into a Java List local reference. As with
			// any local reference made inside a native call, JNI releases it when control returns
			// to Java.
			return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo>.ToLocalJniHandle (__this.AvailableScanners);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID of getAvailableScanners()Ljava/util/List;. It is looked up on class_ref the
		/// first time the property is read.
		/// </summary>
		static IntPtr id_getAvailableScanners;
		/// <summary>
		/// Reads the scanner list from Java. The descriptor ()Ljava/util/List; means no arguments
		/// and a List result, which JavaList presents as an IList of IScannerInfo.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> AvailableScanners {
			[Register ("getAvailableScanners", "()Ljava/util/List;", "GetGetAvailableScannersHandler")]
			get {
				// An ID taken from the base class also serves its subclasses, so one lookup covers
				// the virtual path for every object.
				if (id_getAvailableScanners == IntPtr.Zero)
					id_getAvailableScanners = JNIEnv.GetMethodID (class_ref, "getAvailableScanners", "()Ljava/util/List;");
				// Equal types mean no C# override can exist, so a virtual call lets Java choose
				// the implementation. For a subclass, CallNonvirtualObjectMethod on ThresholdClass
				// runs the Java ScanManager body itself. A virtual call would reach the subclass's
				// Java wrapper, which calls back into the C# override, and an override that reads
				// base would then recurse without end. The nonvirtual path looks its ID up on
				// every call.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAvailableScanners), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAvailableScanners", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for a C# override of the DefaultScanner getter, filled once by
		/// GetGetDefaultScannerHandler.
		/// </summary>
		static Delegate cb_getDefaultScanner;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the getter's Register attribute. It builds the delegate around
		/// n_GetDefaultScanner on the first request.
		/// </summary>
		static Delegate GetGetDefaultScannerHandler ()
		{
			if (cb_getDefaultScanner == null)
				cb_getDefaultScanner = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultScanner);
			return cb_getDefaultScanner;
		}

		/// <summary>
		/// Called from Java when a subclass overrides getDefaultScanner. It reads the C#
		/// DefaultScanner and gives Java a new local reference to the Java object behind the
		/// returned IScannerInfo.
		/// </summary>
		static IntPtr n_GetDefaultScanner (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultScanner);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for a C# override of the DefaultScanner setter.
		/// </summary>
		static Delegate cb_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Setter counterpart of GetGetDefaultScannerHandler. Its Action type has no return value
		/// because setDefaultScanner is void.
		/// </summary>
		static Delegate GetSetDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_Handler ()
		{
			if (cb_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ == null)
				cb_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_);
			return cb_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_;
		}

		/// <summary>
		/// Java-to-C# path for an overridden setter. The target and the argument both arrive as
		/// borrowed references and are wrapped with DoNotTransfer, then the value is assigned to
		/// the C# property.
		/// </summary>
		static void n_SetDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject finds or creates a managed IScannerInfo for the Java argument; Java keeps
			// ownership of the reference itself.
			global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultScanner = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter IDs are cached separately because they name different Java methods
		/// with different descriptors.
		/// </summary>
		static IntPtr id_getDefaultScanner;
		static IntPtr id_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_;
		/// <summary>
		/// Reads or replaces the default scanner on the Java object. Both accessors follow the
		/// dispatch rule described at AvailableScanners.
		/// </summary>
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo DefaultScanner {
			[Register ("getDefaultScanner", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;", "GetGetDefaultScannerHandler")]
			get {
				if (id_getDefaultScanner == IntPtr.Zero)
					id_getDefaultScanner = JNIEnv.GetMethodID (class_ref, "getDefaultScanner", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;");
				// The returned local reference goes to GetObject with TransferLocalRef, so the
				// resulting wrapper owns it and nothing else has to delete it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultScanner), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultScanner", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDefaultScanner", "(Lcom/calmeza/calbelor/scanning/api/ScannerInfo;)V", "GetSetDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_Handler")]
			set {
				// setDefaultScanner takes one ScannerInfo and returns void, as its descriptor
				// shows.
				if (id_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ == IntPtr.Zero)
					id_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ = JNIEnv.GetMethodID (class_ref, "setDefaultScanner", "(Lcom/calmeza/calbelor/scanning/api/ScannerInfo;)V");
				JValue* __args = stackalloc JValue [1];
				// The JValue built from value carries the handle of the Java object behind value.
				__args [0] = new JValue (value);
				// Same dispatch choice as the getter: a virtual call for an exact ScanManager, a
				// nonvirtual call on ThresholdClass for subclasses, so an override that calls base
				// reaches Java's setter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDefaultScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDefaultScanner", "(Lcom/calmeza/calbelor/scanning/api/ScannerInfo;)V"), __args);
			}
		}

		/// <summary>
		/// Delegate cache for a C# override of IsConnected.
		/// </summary>
		static Delegate cb_isConnected;
#pragma warning disable 0169
		/// <summary>
		/// Builds the Func&lt;IntPtr, IntPtr, bool&gt; wrapper once; the bool it returns becomes
		/// Java's boolean result.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Answers Java's isConnected() from the C# property of the managed peer.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID of isConnected()Z, where Z is the JNI type code for boolean.
		/// </summary>
		static IntPtr id_isConnected;
		/// <summary>
		/// Reports the Java object's connection state. No conversion is needed because
		/// CallBooleanMethod already yields a bool.
		/// </summary>
		public virtual unsafe bool IsConnected {
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isConnected);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isConnected", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cache for a C# override of Disconnect.
		/// </summary>
		static Delegate cb_disconnect;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in Disconnect's Register attribute.
		/// </summary>
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Java calls this for an overridden disconnect(); it runs the C# Disconnect on the managed
		/// peer.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disconnect ();
		}
#pragma warning restore 0169

		/// <summary>
		/// ID of disconnect()V, resolved once.
		/// </summary>
		static IntPtr id_disconnect;
		/// <summary>
		/// Calls the Java disconnect() method. The descriptor ()V means no arguments and a void
		/// result, so no argument array is built.
		/// </summary>
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()V");
			// An exact ScanManager calls virtually. A subclass calls nonvirtually on
			// ThresholdClass, so base.Disconnect() from an override runs Java's own body.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_disconnect);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disconnect", "()V"));
		}

		/// <summary>
		/// Delegate cache for a C# override of OpenScanner.
		/// </summary>
		static Delegate cb_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Builds a Func that takes the target and the ScannerInfo handle and returns a Scanner
		/// handle.
		/// </summary>
		static Delegate GetOpenScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_Handler ()
		{
			if (cb_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ == null)
				cb_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_);
			return cb_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_;
		}

		/// <summary>
		/// Java-to-C# path for an overridden openScanner. It wraps the borrowed ScannerInfo, runs
		/// the C# override, and returns the resulting Scanner as a new local reference.
		/// </summary>
		static IntPtr n_OpenScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The C# override decides which Scanner Java receives; that Scanner's handle becomes
			// the native return value.
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __ret = __this.OpenScanner (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for openScanner. Its descriptor takes a ScannerInfo and returns a
		/// ScanManager$Scanner, where $ marks a nested Java class.
		/// </summary>
		static IntPtr id_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_;
		/// <summary>
		/// Opens the scanner described by p0 and returns its wrapper. Scanner has no public
		/// constructor, so Scanner wrappers come from calls like this one and from
		/// EasyScanner.Scanner.
		/// </summary>
		[Register ("openScanner", "(Lcom/calmeza/calbelor/scanning/api/ScannerInfo;)Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;", "GetOpenScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_Handler")]
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner OpenScanner (global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo p0)
		{
			if (id_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ == IntPtr.Zero)
				id_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_ = JNIEnv.GetMethodID (class_ref, "openScanner", "(Lcom/calmeza/calbelor/scanning/api/ScannerInfo;)Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Declared before the branch so that both dispatch paths assign one result and share a
			// single return.
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __ret;
			// The local reference from either call goes to GetObject with TransferLocalRef, which
			// produces a Scanner wrapper that owns it.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (JNIEnv.CallObjectMethod  (Handle, id_openScanner_Lcom_calmeza_calbelor_scanning_api_ScannerInfo_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openScanner", "(Lcom/calmeza/calbelor/scanning/api/ScannerInfo;)Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for a C# override of RegisterScanReceiver.
		/// </summary>
		static Delegate cb_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_;
#pragma warning disable 0169
		/// <summary>
		/// The Action has five parameters: the JNI environment, this, the string handle, the int,
		/// and the listener handle. These are the Java parameters preceded by the two leading JNI
		/// arguments.
		/// </summary>
		static Delegate GetRegisterScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_Handler ()
		{
			if (cb_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_ == null)
				cb_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_RegisterScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_);
			return cb_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_;
		}

		/// <summary>
		/// Java-to-C# path. It converts the borrowed String to a C# string, wraps the listener, and
		/// forwards all three values to the C# override; p1 arrives as a plain int.
		/// </summary>
		static void n_RegisterScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the text and leaves the Java String reference
			// with its owner.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.IScanStatusListener p2 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.IScanStatusListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.RegisterScanReceiver (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for registerScanReceiver.
		/// </summary>
		static IntPtr id_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_;
		[Register ("registerScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/api/ScanManager$ScanStatusListener;)V", "GetRegisterScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_Handler")]
		public virtual unsafe void RegisterScanReceiver (string p0, int p1, global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.IScanStatusListener p2)
		{
			if (id_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_ == IntPtr.Zero)
				id_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_ = JNIEnv.GetMethodID (class_ref, "registerScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/api/ScanManager$ScanStatusListener;)V");
			// NewString creates a Java String as a local reference. It must be deleted after the
			// call, otherwise every call would leave one more reference in the current JNI frame.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try block covers every step that can throw, so the finally block always frees
			// native_p0.
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				// The int is stored in its slot by value, with no reference to manage.
				__args [1] = new JValue (p1);
				// The listener is passed by its Java handle. An IScanStatusListenerImplementor or
				// an invoker around a Java listener can supply one.
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_registerScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_api_ScanManager_ScanStatusListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/api/ScanManager$ScanStatusListener;)V"), __args);
			} finally {
				// Frees the String built before the try, even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for a C# override of SetCallback.
		/// </summary>
		static Delegate cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in SetCallback's Register attribute.
		/// </summary>
		static Delegate GetSetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_Handler ()
		{
			if (cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_ == null)
				cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_);
			return cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_;
		}

		/// <summary>
		/// Java-to-C# path for an overridden setCallback. It wraps the borrowed ApiCallback and
		/// passes it to the C# override.
		/// </summary>
		static void n_SetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCallback (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setCallback, which takes a ScanManager$ApiCallback.
		/// </summary>
		static IntPtr id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_;
		/// <summary>
		/// Gives Java the ApiCallback object, whose OnConnected, OnError and OnScannersAvailable
		/// Java can then call. A C# subclass of ApiCallback receives those calls in its overrides.
		/// </summary>
		[Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$ApiCallback;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_Handler")]
		public virtual unsafe void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback p0)
		{
			if (id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_ == IntPtr.Zero)
				id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$ApiCallback;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same threshold dispatch as the other ScanManager members.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ApiCallback_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCallback", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$ApiCallback;)V"), __args);
		}
		
		/// <summary>
		/// Binds the Java ApiCallback class, which has a public no-argument constructor. A C#
		/// subclass overrides OnConnected, OnError or OnScannersAvailable, and Java calls on the
		/// subclass's Java object are routed into those overrides through the n_ methods.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$ApiCallback", DoNotGenerateAcw=true)]
		public class ApiCallback : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for ScanManager$ApiCallback, kept apart from ScanManager's own cache
			/// because it names a different Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Lazy lookup into java_class_handle, done the same way as for the outer class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$ApiCallback", ref java_class_handle);
				}
			}

			/// <summary>
			/// Subclasses make their nonvirtual calls against this class's method bodies.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ApiCallback); }
			}

			/// <summary>
			/// Attaches a wrapper to a Java ApiCallback that already exists, for example one
			/// returned from Java.
			/// </summary>
			protected ApiCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor ID for &lt;init&gt;()V, used only when the exact ApiCallback type is
			/// constructed.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Creates a new Java callback object. The descriptor ()V has no parameters, so no
			/// JValue array is needed.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public ApiCallback ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The runtime has already bound a Java object, so there is nothing to create.
				if (Handle != IntPtr.Zero)
					return;

				// A C# subclass needs an instance of its own Java wrapper class. Otherwise Java
				// would call the base ApiCallback methods and never reach the overrides.
				if (GetType () != typeof (ApiCallback)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor after SetHandle, so the peer can be reached during
					// construction.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Path for an exact ApiCallback: look up the constructor once and create the
				// object through class_ref.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Delegate cache used when a C# subclass overrides OnConnected.
			/// </summary>
			static Delegate cb_onConnected_Z;
#pragma warning disable 0169
			/// <summary>
			/// Builds the Action&lt;IntPtr, IntPtr, bool&gt; once for the runtime to register
			/// against onConnected(Z)V.
			/// </summary>
			static Delegate GetOnConnected_ZHandler ()
			{
				if (cb_onConnected_Z == null)
					cb_onConnected_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnConnected_Z);
				return cb_onConnected_Z;
			}

			/// <summary>
			/// Called by Java on a subclassed callback. It finds the managed peer and passes the
			/// boolean to the C# OnConnected override.
			/// </summary>
			static void n_OnConnected_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnConnected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of onConnected(Z)V, which takes one boolean.
			/// </summary>
			static IntPtr id_onConnected_Z;
			/// <summary>
			/// Invokes Java's onConnected with p0. An override reaches Java's behaviour by calling
			/// base.OnConnected(p0).
			/// </summary>
			[Register ("onConnected", "(Z)V", "GetOnConnected_ZHandler")]
			public virtual unsafe void OnConnected (bool p0)
			{
				if (id_onConnected_Z == IntPtr.Zero)
					id_onConnected_Z = JNIEnv.GetMethodID (class_ref, "onConnected", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// On a subclass the nonvirtual call runs ApiCallback's own Java body. A virtual
				// call would dispatch back to the C# override and recurse.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onConnected_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onConnected", "(Z)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of OnError.
			/// </summary>
			static Delegate cb_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in OnError's Register attribute.
			/// </summary>
			static Delegate GetOnError_Lcom_calmeza_calbelor_scanning_api_ScanError_Handler ()
			{
				if (cb_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_ == null)
					cb_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_calmeza_calbelor_scanning_api_ScanError_);
				return cb_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed ScanError as IScanError and passes it to the
			/// C# override.
			/// </summary>
			static void n_OnError_Lcom_calmeza_calbelor_scanning_api_ScanError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.IScanError p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanError> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnError (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of onError, which takes a ScanError.
			/// </summary>
			static IntPtr id_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_;
			/// <summary>
			/// Forwards p0 to Java's onError, with the usual virtual or nonvirtual choice.
			/// </summary>
			[Register ("onError", "(Lcom/calmeza/calbelor/scanning/api/ScanError;)V", "GetOnError_Lcom_calmeza_calbelor_scanning_api_ScanError_Handler")]
			public virtual unsafe void OnError (global::Com.Calmeza.Calbelor.Scanning.Api.IScanError p0)
			{
				if (id_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_ == IntPtr.Zero)
					id_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/calmeza/calbelor/scanning/api/ScanError;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_calmeza_calbelor_scanning_api_ScanError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onError", "(Lcom/calmeza/calbelor/scanning/api/ScanError;)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of OnScannersAvailable.
			/// </summary>
			static Delegate cb_onScannersAvailable_Ljava_util_List_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in OnScannersAvailable's Register attribute.
			/// </summary>
			static Delegate GetOnScannersAvailable_Ljava_util_List_Handler ()
			{
				if (cb_onScannersAvailable_Ljava_util_List_ == null)
					cb_onScannersAvailable_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnScannersAvailable_Ljava_util_List_);
				return cb_onScannersAvailable_Ljava_util_List_;
			}

			/// <summary>
			/// Java-to-C# path. It presents the borrowed java.util.List as an IList of IScannerInfo
			/// and gives it to the override.
			/// </summary>
			static void n_OnScannersAvailable_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ApiCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer leaves ownership of the List reference with the Java caller.
				global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> p0 = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnScannersAvailable (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of onScannersAvailable(Ljava/util/List;)V.
			/// </summary>
			static IntPtr id_onScannersAvailable_Ljava_util_List_;
			/// <summary>
			/// Sends p0 to Java's onScannersAvailable as a java.util.List.
			/// </summary>
			[Register ("onScannersAvailable", "(Ljava/util/List;)V", "GetOnScannersAvailable_Ljava_util_List_Handler")]
			public virtual unsafe void OnScannersAvailable (global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> p0)
			{
				if (id_onScannersAvailable_Ljava_util_List_ == IntPtr.Zero)
					id_onScannersAvailable_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onScannersAvailable", "(Ljava/util/List;)V");
				// ToLocalJniHandle produces a Java List local reference for p0, which the finally
				// block releases.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo>.ToLocalJniHandle (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onScannersAvailable_Ljava_util_List_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScannersAvailable", "(Ljava/util/List;)V"), __args);
				} finally {
					// Released even if the Java call throws, so repeated calls do not pile up
					// local references.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
		
		/// <summary>
		/// Binds ScanManager$Callback, whose members appear here only as static methods. Their
		/// Register attributes carry an empty connector, so none can be overridden from C#, and the
		/// class offers no public constructor.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$Callback", DoNotGenerateAcw=true)]
		public class Callback : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for ScanManager$Callback, filled on first use by the static methods.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$Callback", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Callback); }
			}

			/// <summary>
			/// Lets the runtime wrap a Java Callback object that already exists.
			/// </summary>
			protected Callback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static method ID for onScanStatus. It comes from GetStaticMethodID because the Java
			/// method is static.
			/// </summary>
			static IntPtr id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Landroid_content_Intent_;
			/// <summary>
			/// Calls Java's static onScanStatus with a Scanner and an Intent. A static call has no
			/// Handle, so there is no threshold check and no nonvirtual variant.
			/// </summary>
			[Register ("onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;Landroid/content/Intent;)V", "")]
			public static unsafe void OnScanStatus (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner p0, global::Android.Content.Intent p1)
			{
				if (id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Landroid_content_Intent_ == IntPtr.Zero)
					id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;Landroid/content/Intent;)V");
				// Two slots, in the descriptor's order: the Scanner first, then the Intent.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Static call on class_ref; both arguments are passed by their Java handles.
				JNIEnv.CallStaticVoidMethod (class_ref, id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Landroid_content_Intent_, __args);
			}

			/// <summary>
			/// ID for the two-argument overload onScannerReady(Scanner, boolean).
			/// </summary>
			static IntPtr id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Z;
			/// <summary>
			/// Calls Java's static onScannerReady(Scanner, boolean). The Z before )V in the
			/// descriptor marks the single boolean that follows the Scanner.
			/// </summary>
			[Register ("onScannerReady", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;Z)V", "")]
			public static unsafe void OnScannerReady (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner p0, bool p1)
			{
				if (id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Z == IntPtr.Zero)
					id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Z = JNIEnv.GetStaticMethodID (class_ref, "onScannerReady", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;Z)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod (class_ref, id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Z, __args);
			}

			/// <summary>
			/// Separate cache for the three-argument overload. JNI tells overloads apart only by
			/// descriptor, so each one needs its own ID.
			/// </summary>
			static IntPtr id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_ZZ;
			/// <summary>
			/// Calls Java's static onScannerReady(Scanner, boolean, boolean). The ZZ in the
			/// descriptor gives the two booleans, filled as p1 and then p2.
			/// </summary>
			[Register ("onScannerReady", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;ZZ)V", "")]
			public static unsafe void OnScannerReady (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner p0, bool p1, bool p2)
			{
				if (id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_ZZ == IntPtr.Zero)
					id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_ZZ = JNIEnv.GetStaticMethodID (class_ref, "onScannerReady", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;ZZ)V");
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod (class_ref, id_onScannerReady_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_ZZ, __args);
			}

			/// <summary>
			/// ID for the static onSettingsChanged, which takes a Scanner and a List.
			/// </summary>
			static IntPtr id_onSettingsChanged_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Ljava_util_List_;
			/// <summary>
			/// Sends p0 and the settings list to Java's static onSettingsChanged.
			/// </summary>
			[Register ("onSettingsChanged", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;Ljava/util/List;)V", "")]
			public static unsafe void OnSettingsChanged (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner p0, global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> p1)
			{
				if (id_onSettingsChanged_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Ljava_util_List_ == IntPtr.Zero)
					id_onSettingsChanged_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Ljava_util_List_ = JNIEnv.GetStaticMethodID (class_ref, "onSettingsChanged", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;Ljava/util/List;)V");
				// The list becomes a Java List local reference, which the finally block frees
				// after the call.
				IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo>.ToLocalJniHandle (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					JNIEnv.CallStaticVoidMethod (class_ref, id_onSettingsChanged_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_Ljava_util_List_, __args);
				} finally {
					// Frees the List reference whether or not the call throws.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

		}
		
		/// <summary>
		/// Wraps the Java enum ScanManager$ConnectionState. The sealed class has only an internal
		/// constructor, so C# code gets values through the three static properties, which read the
		/// enum constants from Java.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$ConnectionState", DoNotGenerateAcw=true)]
		public sealed class ConnectionState : global::Java.Lang.Enum {
			/// <summary>
			/// Class reference for the enum, cached on first use.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$ConnectionState", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ConnectionState); }
			}

			/// <summary>
			/// Used by the runtime to wrap an enum constant that Java returns.
			/// </summary>
			internal ConnectionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Field ID of the static BINDING constant, resolved once.
			/// </summary>
			static IntPtr BINDING_jfieldId;

			/// <summary>
			/// Returns the BINDING constant. Only the field ID is cached; each read fetches the
			/// static field from Java again.
			/// </summary>
			[Register ("BINDING")]
			public static global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ConnectionState Binding {
				get {
					if (BINDING_jfieldId == IntPtr.Zero)
						BINDING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BINDING", "Lcom/calmeza/calbelor/scanning/api/ScanManager$ConnectionState;");
					// GetStaticObjectField returns a fresh local reference, which GetObject then
					// takes over.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BINDING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ConnectionState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Field ID for CONNECTED.
			/// </summary>
			static IntPtr CONNECTED_jfieldId;

			/// <summary>
			/// Returns CONNECTED, read the same way as Binding.
			/// </summary>
			[Register ("CONNECTED")]
			public static global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ConnectionState Connected {
				get {
					if (CONNECTED_jfieldId == IntPtr.Zero)
						CONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONNECTED", "Lcom/calmeza/calbelor/scanning/api/ScanManager$ConnectionState;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONNECTED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ConnectionState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Field ID for DISCONNECTED.
			/// </summary>
			static IntPtr DISCONNECTED_jfieldId;

			/// <summary>
			/// Returns DISCONNECTED. As with the other two, its field descriptor names the enum's
			/// own class.
			/// </summary>
			[Register ("DISCONNECTED")]
			public static global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ConnectionState Disconnected {
				get {
					if (DISCONNECTED_jfieldId == IntPtr.Zero)
						DISCONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISCONNECTED", "Lcom/calmeza/calbelor/scanning/api/ScanManager$ConnectionState;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DISCONNECTED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ConnectionState> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
		
		/// <summary>
		/// Wraps Java's ScanManager$EasyScanner, which is built around a Scanner. Its properties
		/// and methods forward to Java with the same threshold dispatch as ScanManager, and each
		/// has an n_ entry so a C# subclass can override it.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$EasyScanner", DoNotGenerateAcw=true)]
		public class EasyScanner : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for EasyScanner, cached on first use.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$EasyScanner", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (EasyScanner); }
			}

			/// <summary>
			/// Attaches a wrapper to a Java EasyScanner that already exists.
			/// </summary>
			protected EasyScanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor ID for &lt;init&gt; taking a ScanManager$Scanner, cached after the first
			/// exact-type construction.
			/// </summary>
			static IntPtr id_ctor_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_;
			/// <summary>
			/// Creates a Java EasyScanner from the Scanner p0. The one JValue slot matches the
			/// single Scanner parameter in the descriptor.
			/// </summary>
			[Register (".ctor", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;)V", "")]
			public unsafe EasyScanner (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skip creation when the runtime has already bound a Java object.
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Subclasses are created through their own Java wrapper class, so Java calls reach
				// their overrides.
				if (GetType () != typeof (EasyScanner)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;)V", __args);
					return;
				}

				// Path for an exact EasyScanner: resolve the constructor once and create the
				// object through class_ref.
				if (id_ctor_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_ == IntPtr.Zero)
					id_ctor_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_calmeza_calbelor_scanning_api_ScanManager_Scanner_, __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of the FailureBeepEnabled getter.
			/// </summary>
			static Delegate cb_isFailureBeepEnabled;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsFailureBeepEnabledHandler ()
			{
				if (cb_isFailureBeepEnabled == null)
					cb_isFailureBeepEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFailureBeepEnabled);
				return cb_isFailureBeepEnabled;
			}

			/// <summary>
			/// Java's isFailureBeepEnabled() on a subclass lands here and returns the C# property.
			/// </summary>
			static bool n_IsFailureBeepEnabled (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.FailureBeepEnabled;
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the FailureBeepEnabled setter.
			/// </summary>
			static Delegate cb_setFailureBeepEnabled_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetFailureBeepEnabled_ZHandler ()
			{
				if (cb_setFailureBeepEnabled_Z == null)
					cb_setFailureBeepEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFailureBeepEnabled_Z);
				return cb_setFailureBeepEnabled_Z;
			}

			/// <summary>
			/// Java's setFailureBeepEnabled(boolean) on a subclass lands here; p0 arrives as a
			/// bool.
			/// </summary>
			static void n_SetFailureBeepEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.FailureBeepEnabled = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for isFailureBeepEnabled()Z and setFailureBeepEnabled(Z)V, each cached on its
			/// own.
			/// </summary>
			static IntPtr id_isFailureBeepEnabled;
			static IntPtr id_setFailureBeepEnabled_Z;
			/// <summary>
			/// Reads and writes the failure-beep flag on the Java object: get calls
			/// isFailureBeepEnabled and set calls setFailureBeepEnabled.
			/// </summary>
			public virtual unsafe bool FailureBeepEnabled {
				[Register ("isFailureBeepEnabled", "()Z", "GetIsFailureBeepEnabledHandler")]
				get {
					if (id_isFailureBeepEnabled == IntPtr.Zero)
						id_isFailureBeepEnabled = JNIEnv.GetMethodID (class_ref, "isFailureBeepEnabled", "()Z");
					// An exact EasyScanner calls virtually. A subclass calls EasyScanner's Java
					// getter nonvirtually, so reading base from an override does not recurse.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isFailureBeepEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFailureBeepEnabled", "()Z"));
				}
				[Register ("setFailureBeepEnabled", "(Z)V", "GetSetFailureBeepEnabled_ZHandler")]
				set {
					if (id_setFailureBeepEnabled_Z == IntPtr.Zero)
						id_setFailureBeepEnabled_Z = JNIEnv.GetMethodID (class_ref, "setFailureBeepEnabled", "(Z)V");
					JValue* __args = stackalloc JValue [1];
					// The bool is passed by value in one slot.
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setFailureBeepEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFailureBeepEnabled", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the FailureBeepSound getter.
			/// </summary>
			static Delegate cb_getFailureBeepSound;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the FailureBeepSound getter's Register attribute.
			/// </summary>
			static Delegate GetGetFailureBeepSoundHandler ()
			{
				if (cb_getFailureBeepSound == null)
					cb_getFailureBeepSound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFailureBeepSound);
				return cb_getFailureBeepSound;
			}

			/// <summary>
			/// Returns the Uri from the C# property to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetFailureBeepSound (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.FailureBeepSound);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the FailureBeepSound setter.
			/// </summary>
			static Delegate cb_setFailureBeepSound_Landroid_net_Uri_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetFailureBeepSound_Landroid_net_Uri_Handler ()
			{
				if (cb_setFailureBeepSound_Landroid_net_Uri_ == null)
					cb_setFailureBeepSound_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFailureBeepSound_Landroid_net_Uri_);
				return cb_setFailureBeepSound_Landroid_net_Uri_;
			}

			/// <summary>
			/// Wraps the borrowed android.net.Uri without taking ownership and assigns it to the C#
			/// property.
			/// </summary>
			static void n_SetFailureBeepSound_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Net.Uri p0 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.FailureBeepSound = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for getFailureBeepSound and setFailureBeepSound(Landroid/net/Uri;)V.
			/// </summary>
			static IntPtr id_getFailureBeepSound;
			static IntPtr id_setFailureBeepSound_Landroid_net_Uri_;
			/// <summary>
			/// Gets or sets the Uri that the Java object holds for the failure beep. The getter
			/// wraps the result as an Android.Net.Uri that owns the returned reference.
			/// </summary>
			public virtual unsafe global::Android.Net.Uri FailureBeepSound {
				[Register ("getFailureBeepSound", "()Landroid/net/Uri;", "GetGetFailureBeepSoundHandler")]
				get {
					if (id_getFailureBeepSound == IntPtr.Zero)
						id_getFailureBeepSound = JNIEnv.GetMethodID (class_ref, "getFailureBeepSound", "()Landroid/net/Uri;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallObjectMethod  (Handle, id_getFailureBeepSound), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFailureBeepSound", "()Landroid/net/Uri;")), JniHandleOwnership.TransferLocalRef);
				}
				[Register ("setFailureBeepSound", "(Landroid/net/Uri;)V", "GetSetFailureBeepSound_Landroid_net_Uri_Handler")]
				set {
					if (id_setFailureBeepSound_Landroid_net_Uri_ == IntPtr.Zero)
						id_setFailureBeepSound_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "setFailureBeepSound", "(Landroid/net/Uri;)V");
					JValue* __args = stackalloc JValue [1];
					// The Uri is passed by its Java handle in the only slot.
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setFailureBeepSound_Landroid_net_Uri_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFailureBeepSound", "(Landroid/net/Uri;)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the HardwareFailureBeepEnabled getter.
			/// </summary>
			static Delegate cb_isHardwareFailureBeepEnabled;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsHardwareFailureBeepEnabledHandler ()
			{
				if (cb_isHardwareFailureBeepEnabled == null)
					cb_isHardwareFailureBeepEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHardwareFailureBeepEnabled);
				return cb_isHardwareFailureBeepEnabled;
			}

			/// <summary>
			/// Java's isHardwareFailureBeepEnabled() on a subclass is answered from the C#
			/// property.
			/// </summary>
			static bool n_IsHardwareFailureBeepEnabled (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.HardwareFailureBeepEnabled;
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the HardwareFailureBeepEnabled setter.
			/// </summary>
			static Delegate cb_setHardwareFailureBeepEnabled_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetHardwareFailureBeepEnabled_ZHandler ()
			{
				if (cb_setHardwareFailureBeepEnabled_Z == null)
					cb_setHardwareFailureBeepEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetHardwareFailureBeepEnabled_Z);
				return cb_setHardwareFailureBeepEnabled_Z;
			}

			/// <summary>
			/// Java's setHardwareFailureBeepEnabled(boolean) on a subclass assigns the C# property.
			/// </summary>
			static void n_SetHardwareFailureBeepEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.HardwareFailureBeepEnabled = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for the hardware failure-beep getter and setter.
			/// </summary>
			static IntPtr id_isHardwareFailureBeepEnabled;
			static IntPtr id_setHardwareFailureBeepEnabled_Z;
			/// <summary>
			/// Boolean flag kept apart from FailureBeepEnabled: it maps to its own Java getter and
			/// setter, so the two can hold different values.
			/// </summary>
			public virtual unsafe bool HardwareFailureBeepEnabled {
				[Register ("isHardwareFailureBeepEnabled", "()Z", "GetIsHardwareFailureBeepEnabledHandler")]
				get {
					if (id_isHardwareFailureBeepEnabled == IntPtr.Zero)
						id_isHardwareFailureBeepEnabled = JNIEnv.GetMethodID (class_ref, "isHardwareFailureBeepEnabled", "()Z");
					// Same dispatch rule: virtual for the exact type, nonvirtual on ThresholdClass
					// for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isHardwareFailureBeepEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isHardwareFailureBeepEnabled", "()Z"));
				}
				[Register ("setHardwareFailureBeepEnabled", "(Z)V", "GetSetHardwareFailureBeepEnabled_ZHandler")]
				set {
					if (id_setHardwareFailureBeepEnabled_Z == IntPtr.Zero)
						id_setHardwareFailureBeepEnabled_Z = JNIEnv.GetMethodID (class_ref, "setHardwareFailureBeepEnabled", "(Z)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setHardwareFailureBeepEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHardwareFailureBeepEnabled", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the HardwareSuccessBeepEnabled getter.
			/// </summary>
			static Delegate cb_isHardwareSuccessBeepEnabled;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsHardwareSuccessBeepEnabledHandler ()
			{
				if (cb_isHardwareSuccessBeepEnabled == null)
					cb_isHardwareSuccessBeepEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHardwareSuccessBeepEnabled);
				return cb_isHardwareSuccessBeepEnabled;
			}

			/// <summary>
			/// Java's isHardwareSuccessBeepEnabled() on a subclass reads the C# property.
			/// </summary>
			static bool n_IsHardwareSuccessBeepEnabled (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.HardwareSuccessBeepEnabled;
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the HardwareSuccessBeepEnabled setter.
			/// </summary>
			static Delegate cb_setHardwareSuccessBeepEnabled_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetHardwareSuccessBeepEnabled_ZHandler ()
			{
				if (cb_setHardwareSuccessBeepEnabled_Z == null)
					cb_setHardwareSuccessBeepEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetHardwareSuccessBeepEnabled_Z);
				return cb_setHardwareSuccessBeepEnabled_Z;
			}

			/// <summary>
			/// Java's setHardwareSuccessBeepEnabled(boolean) on a subclass assigns the C# property.
			/// </summary>
			static void n_SetHardwareSuccessBeepEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.HardwareSuccessBeepEnabled = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for the hardware success-beep getter and setter.
			/// </summary>
			static IntPtr id_isHardwareSuccessBeepEnabled;
			static IntPtr id_setHardwareSuccessBeepEnabled_Z;
			/// <summary>
			/// Boolean flag for the hardware success beep, read and written through its own pair of
			/// Java methods.
			/// </summary>
			public virtual unsafe bool HardwareSuccessBeepEnabled {
				[Register ("isHardwareSuccessBeepEnabled", "()Z", "GetIsHardwareSuccessBeepEnabledHandler")]
				get {
					if (id_isHardwareSuccessBeepEnabled == IntPtr.Zero)
						id_isHardwareSuccessBeepEnabled = JNIEnv.GetMethodID (class_ref, "isHardwareSuccessBeepEnabled", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isHardwareSuccessBeepEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isHardwareSuccessBeepEnabled", "()Z"));
				}
				[Register ("setHardwareSuccessBeepEnabled", "(Z)V", "GetSetHardwareSuccessBeepEnabled_ZHandler")]
				set {
					if (id_setHardwareSuccessBeepEnabled_Z == IntPtr.Zero)
						id_setHardwareSuccessBeepEnabled_Z = JNIEnv.GetMethodID (class_ref, "setHardwareSuccessBeepEnabled", "(Z)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setHardwareSuccessBeepEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHardwareSuccessBeepEnabled", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of IsScannerReady.
			/// </summary>
			static Delegate cb_isScannerReady;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in IsScannerReady's Register attribute.
			/// </summary>
			static Delegate GetIsScannerReadyHandler ()
			{
				if (cb_isScannerReady == null)
					cb_isScannerReady = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScannerReady);
				return cb_isScannerReady;
			}

			/// <summary>
			/// Java's isScannerReady() on a subclass is answered from the C# property.
			/// </summary>
			static bool n_IsScannerReady (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsScannerReady;
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of isScannerReady()Z.
			/// </summary>
			static IntPtr id_isScannerReady;
			/// <summary>
			/// Read-only: Java offers only a getter here. It is not marked unsafe because it builds
			/// no JValue array.
			/// </summary>
			public virtual bool IsScannerReady {
				[Register ("isScannerReady", "()Z", "GetIsScannerReadyHandler")]
				get {
					if (id_isScannerReady == IntPtr.Zero)
						id_isScannerReady = JNIEnv.GetMethodID (class_ref, "isScannerReady", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isScannerReady);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isScannerReady", "()Z"));
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the KeyboardWedgeEnabled getter.
			/// </summary>
			static Delegate cb_isKeyboardWedgeEnabled;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsKeyboardWedgeEnabledHandler ()
			{
				if (cb_isKeyboardWedgeEnabled == null)
					cb_isKeyboardWedgeEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsKeyboardWedgeEnabled);
				return cb_isKeyboardWedgeEnabled;
			}

			/// <summary>
			/// Java's isKeyboardWedgeEnabled() on a subclass reads the C# property.
			/// </summary>
			static bool n_IsKeyboardWedgeEnabled (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.KeyboardWedgeEnabled;
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the KeyboardWedgeEnabled setter.
			/// </summary>
			static Delegate cb_setKeyboardWedgeEnabled_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetKeyboardWedgeEnabled_ZHandler ()
			{
				if (cb_setKeyboardWedgeEnabled_Z == null)
					cb_setKeyboardWedgeEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetKeyboardWedgeEnabled_Z);
				return cb_setKeyboardWedgeEnabled_Z;
			}

			/// <summary>
			/// Java's setKeyboardWedgeEnabled(boolean) on a subclass assigns the C# property.
			/// </summary>
			static void n_SetKeyboardWedgeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.KeyboardWedgeEnabled = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for the keyboard-wedge flag getter and setter.
			/// </summary>
			static IntPtr id_isKeyboardWedgeEnabled;
			static IntPtr id_setKeyboardWedgeEnabled_Z;
			/// <summary>
			/// Boolean switch on the Java object, read and written through isKeyboardWedgeEnabled
			/// and setKeyboardWedgeEnabled.
			/// </summary>
			public virtual unsafe bool KeyboardWedgeEnabled {
				[Register ("isKeyboardWedgeEnabled", "()Z", "GetIsKeyboardWedgeEnabledHandler")]
				get {
					if (id_isKeyboardWedgeEnabled == IntPtr.Zero)
						id_isKeyboardWedgeEnabled = JNIEnv.GetMethodID (class_ref, "isKeyboardWedgeEnabled", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isKeyboardWedgeEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isKeyboardWedgeEnabled", "()Z"));
				}
				[Register ("setKeyboardWedgeEnabled", "(Z)V", "GetSetKeyboardWedgeEnabled_ZHandler")]
				set {
					if (id_setKeyboardWedgeEnabled_Z == IntPtr.Zero)
						id_setKeyboardWedgeEnabled_Z = JNIEnv.GetMethodID (class_ref, "setKeyboardWedgeEnabled", "(Z)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setKeyboardWedgeEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKeyboardWedgeEnabled", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the KeyboardWedgePrefix getter.
			/// </summary>
			static Delegate cb_getKeyboardWedgePrefix;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetGetKeyboardWedgePrefixHandler ()
			{
				if (cb_getKeyboardWedgePrefix == null)
					cb_getKeyboardWedgePrefix = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKeyboardWedgePrefix);
				return cb_getKeyboardWedgePrefix;
			}

			/// <summary>
			/// Java-to-C# path for the prefix getter. NewString turns the C# string into a Java
			/// String local reference, which becomes the native return value.
			/// </summary>
			static IntPtr n_GetKeyboardWedgePrefix (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.KeyboardWedgePrefix);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the KeyboardWedgePrefix setter.
			/// </summary>
			static Delegate cb_setKeyboardWedgePrefix_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetKeyboardWedgePrefix_Ljava_lang_String_Handler ()
			{
				if (cb_setKeyboardWedgePrefix_Ljava_lang_String_ == null)
					cb_setKeyboardWedgePrefix_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetKeyboardWedgePrefix_Ljava_lang_String_);
				return cb_setKeyboardWedgePrefix_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the borrowed Java String to a C# string and assigns it to the C# property.
			/// </summary>
			static void n_SetKeyboardWedgePrefix_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.KeyboardWedgePrefix = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for getKeyboardWedgePrefix and setKeyboardWedgePrefix(Ljava/lang/String;)V.
			/// </summary>
			static IntPtr id_getKeyboardWedgePrefix;
			static IntPtr id_setKeyboardWedgePrefix_Ljava_lang_String_;
			/// <summary>
			/// Text property stored on the Java object. Reads copy the Java String into a C#
			/// string, and writes build a temporary Java String.
			/// </summary>
			public virtual unsafe string KeyboardWedgePrefix {
				[Register ("getKeyboardWedgePrefix", "()Ljava/lang/String;", "GetGetKeyboardWedgePrefixHandler")]
				get {
					if (id_getKeyboardWedgePrefix == IntPtr.Zero)
						id_getKeyboardWedgePrefix = JNIEnv.GetMethodID (class_ref, "getKeyboardWedgePrefix", "()Ljava/lang/String;");
					// GetString with TransferLocalRef copies the text and then releases the
					// returned local reference, so no Java reference is left behind.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getKeyboardWedgePrefix), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKeyboardWedgePrefix", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
				[Register ("setKeyboardWedgePrefix", "(Ljava/lang/String;)V", "GetSetKeyboardWedgePrefix_Ljava_lang_String_Handler")]
				set {
					if (id_setKeyboardWedgePrefix_Ljava_lang_String_ == IntPtr.Zero)
						id_setKeyboardWedgePrefix_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setKeyboardWedgePrefix", "(Ljava/lang/String;)V");
					// Temporary Java String for the argument, deleted in the finally block.
					IntPtr native_value = JNIEnv.NewString (value);
					// The try block guarantees the temporary String is freed even if the call
					// throws.
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_value);
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod  (Handle, id_setKeyboardWedgePrefix_Ljava_lang_String_, __args);
						else
							JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKeyboardWedgePrefix", "(Ljava/lang/String;)V"), __args);
					} finally {
						// Frees the String made for the call.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the KeyboardWedgeSuffix getter.
			/// </summary>
			static Delegate cb_getKeyboardWedgeSuffix;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetGetKeyboardWedgeSuffixHandler ()
			{
				if (cb_getKeyboardWedgeSuffix == null)
					cb_getKeyboardWedgeSuffix = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKeyboardWedgeSuffix);
				return cb_getKeyboardWedgeSuffix;
			}

			/// <summary>
			/// Returns the C# suffix to Java as a new String local reference.
			/// </summary>
			static IntPtr n_GetKeyboardWedgeSuffix (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.KeyboardWedgeSuffix);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the KeyboardWedgeSuffix setter.
			/// </summary>
			static Delegate cb_setKeyboardWedgeSuffix_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetKeyboardWedgeSuffix_Ljava_lang_String_Handler ()
			{
				if (cb_setKeyboardWedgeSuffix_Ljava_lang_String_ == null)
					cb_setKeyboardWedgeSuffix_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetKeyboardWedgeSuffix_Ljava_lang_String_);
				return cb_setKeyboardWedgeSuffix_Ljava_lang_String_;
			}

			/// <summary>
			/// Copies the borrowed Java String into C# and assigns the C# property.
			/// </summary>
			static void n_SetKeyboardWedgeSuffix_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.KeyboardWedgeSuffix = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for the suffix getter and setter.
			/// </summary>
			static IntPtr id_getKeyboardWedgeSuffix;
			static IntPtr id_setKeyboardWedgeSuffix_Ljava_lang_String_;
			/// <summary>
			/// Counterpart of KeyboardWedgePrefix, with the same string handling in both
			/// directions.
			/// </summary>
			public virtual unsafe string KeyboardWedgeSuffix {
				[Register ("getKeyboardWedgeSuffix", "()Ljava/lang/String;", "GetGetKeyboardWedgeSuffixHandler")]
				get {
					if (id_getKeyboardWedgeSuffix == IntPtr.Zero)
						id_getKeyboardWedgeSuffix = JNIEnv.GetMethodID (class_ref, "getKeyboardWedgeSuffix", "()Ljava/lang/String;");
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getKeyboardWedgeSuffix), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKeyboardWedgeSuffix", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
				[Register ("setKeyboardWedgeSuffix", "(Ljava/lang/String;)V", "GetSetKeyboardWedgeSuffix_Ljava_lang_String_Handler")]
				set {
					if (id_setKeyboardWedgeSuffix_Ljava_lang_String_ == IntPtr.Zero)
						id_setKeyboardWedgeSuffix_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setKeyboardWedgeSuffix", "(Ljava/lang/String;)V");
					// Temporary Java String for the new suffix, freed after the call.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_value);
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod  (Handle, id_setKeyboardWedgeSuffix_Ljava_lang_String_, __args);
						else
							JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKeyboardWedgeSuffix", "(Ljava/lang/String;)V"), __args);
					} finally {
						// Released on every path out of the try block.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of ScanReceivers.
			/// </summary>
			static Delegate cb_getScanReceivers;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in ScanReceivers' Register attribute.
			/// </summary>
			static Delegate GetGetScanReceiversHandler ()
			{
				if (cb_getScanReceivers == null)
					cb_getScanReceivers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScanReceivers);
				return cb_getScanReceivers;
			}

			/// <summary>
			/// Returns the C# list of IScanReceiver to Java as a new Java List local reference.
			/// </summary>
			static IntPtr n_GetScanReceivers (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver>.ToLocalJniHandle (__this.ScanReceivers);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getScanReceivers()Ljava/util/List;.
			/// </summary>
			static IntPtr id_getScanReceivers;
			/// <summary>
			/// Read-only list of the scan receivers that Java reports. Entries can be switched on
			/// or off through SetScanReceiverEnabled.
			/// </summary>
			public virtual global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver> ScanReceivers {
				[Register ("getScanReceivers", "()Ljava/util/List;", "GetGetScanReceiversHandler")]
				get {
					if (id_getScanReceivers == IntPtr.Zero)
						id_getScanReceivers = JNIEnv.GetMethodID (class_ref, "getScanReceivers", "()Ljava/util/List;");
					// The list reference is handed to JavaList with TransferLocalRef, so the IList
					// owns it.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getScanReceivers), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScanReceivers", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the Scanner property.
			/// </summary>
			static Delegate cb_getScanner;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the Scanner getter's Register attribute.
			/// </summary>
			static Delegate GetGetScannerHandler ()
			{
				if (cb_getScanner == null)
					cb_getScanner = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScanner);
				return cb_getScanner;
			}

			/// <summary>
			/// Returns the C# Scanner to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetScanner (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Scanner);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getScanner, which returns a ScanManager$Scanner.
			/// </summary>
			static IntPtr id_getScanner;
			/// <summary>
			/// The Scanner behind this EasyScanner, as returned by Java. Scanner has no public
			/// constructor, so this getter is one of the ways C# code obtains a Scanner wrapper.
			/// </summary>
			public virtual global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner Scanner {
				[Register ("getScanner", "()Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;", "GetGetScannerHandler")]
				get {
					if (id_getScanner == IntPtr.Zero)
						id_getScanner = JNIEnv.GetMethodID (class_ref, "getScanner", "()Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (JNIEnv.CallObjectMethod  (Handle, id_getScanner), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScanner", "()Lcom/calmeza/calbelor/scanning/api/ScanManager$Scanner;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the ScannerEnabled getter.
			/// </summary>
			static Delegate cb_isScannerEnabled;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsScannerEnabledHandler ()
			{
				if (cb_isScannerEnabled == null)
					cb_isScannerEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScannerEnabled);
				return cb_isScannerEnabled;
			}

			/// <summary>
			/// Java's isScannerEnabled() on a subclass reads the C# property.
			/// </summary>
			static bool n_IsScannerEnabled (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ScannerEnabled;
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the ScannerEnabled setter.
			/// </summary>
			static Delegate cb_setScannerEnabled_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetScannerEnabled_ZHandler ()
			{
				if (cb_setScannerEnabled_Z == null)
					cb_setScannerEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetScannerEnabled_Z);
				return cb_setScannerEnabled_Z;
			}

			/// <summary>
			/// Java's setScannerEnabled(boolean) on a subclass assigns the C# property.
			/// </summary>
			static void n_SetScannerEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ScannerEnabled = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for isScannerEnabled and setScannerEnabled.
			/// </summary>
			static IntPtr id_isScannerEnabled;
			static IntPtr id_setScannerEnabled_Z;
			/// <summary>
			/// Enable flag on the Java object. Unlike the read-only IsScannerReady, it can be set
			/// from C#.
			/// </summary>
			public virtual unsafe bool ScannerEnabled {
				[Register ("isScannerEnabled", "()Z", "GetIsScannerEnabledHandler")]
				get {
					if (id_isScannerEnabled == IntPtr.Zero)
						id_isScannerEnabled = JNIEnv.GetMethodID (class_ref, "isScannerEnabled", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isScannerEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isScannerEnabled", "()Z"));
				}
				[Register ("setScannerEnabled", "(Z)V", "GetSetScannerEnabled_ZHandler")]
				set {
					if (id_setScannerEnabled_Z == IntPtr.Zero)
						id_setScannerEnabled_Z = JNIEnv.GetMethodID (class_ref, "setScannerEnabled", "(Z)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setScannerEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScannerEnabled", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of ScannerInfo.
			/// </summary>
			static Delegate cb_getScannerInfo;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in ScannerInfo's Register attribute.
			/// </summary>
			static Delegate GetGetScannerInfoHandler ()
			{
				if (cb_getScannerInfo == null)
					cb_getScannerInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScannerInfo);
				return cb_getScannerInfo;
			}

			/// <summary>
			/// Returns the C# ScannerInfo to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetScannerInfo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ScannerInfo);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getScannerInfo, which returns a ScannerInfo.
			/// </summary>
			static IntPtr id_getScannerInfo;
			/// <summary>
			/// Read-only description of the scanner, wrapped as IScannerInfo around the returned
			/// reference.
			/// </summary>
			public virtual global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo ScannerInfo {
				[Register ("getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;", "GetGetScannerInfoHandler")]
				get {
					if (id_getScannerInfo == IntPtr.Zero)
						id_getScannerInfo = JNIEnv.GetMethodID (class_ref, "getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (JNIEnv.CallObjectMethod  (Handle, id_getScannerInfo), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the SuccessBeepEnabled getter.
			/// </summary>
			static Delegate cb_isSuccessBeepEnabled;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsSuccessBeepEnabledHandler ()
			{
				if (cb_isSuccessBeepEnabled == null)
					cb_isSuccessBeepEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSuccessBeepEnabled);
				return cb_isSuccessBeepEnabled;
			}

			/// <summary>
			/// Java's isSuccessBeepEnabled() on a subclass reads the C# property.
			/// </summary>
			static bool n_IsSuccessBeepEnabled (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SuccessBeepEnabled;
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the SuccessBeepEnabled setter.
			/// </summary>
			static Delegate cb_setSuccessBeepEnabled_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetSuccessBeepEnabled_ZHandler ()
			{
				if (cb_setSuccessBeepEnabled_Z == null)
					cb_setSuccessBeepEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSuccessBeepEnabled_Z);
				return cb_setSuccessBeepEnabled_Z;
			}

			/// <summary>
			/// Java's setSuccessBeepEnabled(boolean) on a subclass assigns the C# property.
			/// </summary>
			static void n_SetSuccessBeepEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SuccessBeepEnabled = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for the success-beep getter and setter.
			/// </summary>
			static IntPtr id_isSuccessBeepEnabled;
			static IntPtr id_setSuccessBeepEnabled_Z;
			/// <summary>
			/// Success-beep flag, handled in the same way as FailureBeepEnabled.
			/// </summary>
			public virtual unsafe bool SuccessBeepEnabled {
				[Register ("isSuccessBeepEnabled", "()Z", "GetIsSuccessBeepEnabledHandler")]
				get {
					if (id_isSuccessBeepEnabled == IntPtr.Zero)
						id_isSuccessBeepEnabled = JNIEnv.GetMethodID (class_ref, "isSuccessBeepEnabled", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isSuccessBeepEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSuccessBeepEnabled", "()Z"));
				}
				[Register ("setSuccessBeepEnabled", "(Z)V", "GetSetSuccessBeepEnabled_ZHandler")]
				set {
					if (id_setSuccessBeepEnabled_Z == IntPtr.Zero)
						id_setSuccessBeepEnabled_Z = JNIEnv.GetMethodID (class_ref, "setSuccessBeepEnabled", "(Z)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSuccessBeepEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSuccessBeepEnabled", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of the SuccessBeepSound getter.
			/// </summary>
			static Delegate cb_getSuccessBeepSound;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetGetSuccessBeepSoundHandler ()
			{
				if (cb_getSuccessBeepSound == null)
					cb_getSuccessBeepSound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSuccessBeepSound);
				return cb_getSuccessBeepSound;
			}

			/// <summary>
			/// Returns the C# Uri to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetSuccessBeepSound (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SuccessBeepSound);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for a C# override of the SuccessBeepSound setter.
			/// </summary>
			static Delegate cb_setSuccessBeepSound_Landroid_net_Uri_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the setter's Register attribute.
			/// </summary>
			static Delegate GetSetSuccessBeepSound_Landroid_net_Uri_Handler ()
			{
				if (cb_setSuccessBeepSound_Landroid_net_Uri_ == null)
					cb_setSuccessBeepSound_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSuccessBeepSound_Landroid_net_Uri_);
				return cb_setSuccessBeepSound_Landroid_net_Uri_;
			}

			/// <summary>
			/// Wraps the borrowed Uri without taking ownership and assigns the C# property.
			/// </summary>
			static void n_SetSuccessBeepSound_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Net.Uri p0 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SuccessBeepSound = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// IDs for getSuccessBeepSound and setSuccessBeepSound.
			/// </summary>
			static IntPtr id_getSuccessBeepSound;
			static IntPtr id_setSuccessBeepSound_Landroid_net_Uri_;
			/// <summary>
			/// Uri for the success beep, with the same handling in both directions as
			/// FailureBeepSound.
			/// </summary>
			public virtual unsafe global::Android.Net.Uri SuccessBeepSound {
				[Register ("getSuccessBeepSound", "()Landroid/net/Uri;", "GetGetSuccessBeepSoundHandler")]
				get {
					if (id_getSuccessBeepSound == IntPtr.Zero)
						id_getSuccessBeepSound = JNIEnv.GetMethodID (class_ref, "getSuccessBeepSound", "()Landroid/net/Uri;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallObjectMethod  (Handle, id_getSuccessBeepSound), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSuccessBeepSound", "()Landroid/net/Uri;")), JniHandleOwnership.TransferLocalRef);
				}
				[Register ("setSuccessBeepSound", "(Landroid/net/Uri;)V", "GetSetSuccessBeepSound_Landroid_net_Uri_Handler")]
				set {
					if (id_setSuccessBeepSound_Landroid_net_Uri_ == IntPtr.Zero)
						id_setSuccessBeepSound_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "setSuccessBeepSound", "(Landroid/net/Uri;)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSuccessBeepSound_Landroid_net_Uri_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSuccessBeepSound", "(Landroid/net/Uri;)V"), __args);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of SupportedSymbologies.
			/// </summary>
			static Delegate cb_getSupportedSymbologies;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in SupportedSymbologies' Register attribute.
			/// </summary>
			static Delegate GetGetSupportedSymbologiesHandler ()
			{
				if (cb_getSupportedSymbologies == null)
					cb_getSupportedSymbologies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedSymbologies);
				return cb_getSupportedSymbologies;
			}

			/// <summary>
			/// Returns the C# symbology list to Java as a Java List local reference.
			/// </summary>
			static IntPtr n_GetSupportedSymbologies (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology>.ToLocalJniHandle (__this.SupportedSymbologies);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSupportedSymbologies()Ljava/util/List;.
			/// </summary>
			static IntPtr id_getSupportedSymbologies;
			/// <summary>
			/// Read-only list of ISymbology values from Java. Its entries are the kind of argument
			/// taken by the symbology methods further down.
			/// </summary>
			public virtual global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> SupportedSymbologies {
				[Register ("getSupportedSymbologies", "()Ljava/util/List;", "GetGetSupportedSymbologiesHandler")]
				get {
					if (id_getSupportedSymbologies == IntPtr.Zero)
						id_getSupportedSymbologies = JNIEnv.GetMethodID (class_ref, "getSupportedSymbologies", "()Ljava/util/List;");
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSupportedSymbologies), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedSymbologies", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of Close.
			/// </summary>
			static Delegate cb_close;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in Close's Register attribute.
			/// </summary>
			static Delegate GetCloseHandler ()
			{
				if (cb_close == null)
					cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
				return cb_close;
			}

			/// <summary>
			/// Java's close() on a subclass runs the C# Close on the managed peer.
			/// </summary>
			static void n_Close (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Close ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of close()V.
			/// </summary>
			static IntPtr id_close;
			/// <summary>
			/// Calls Java's close() on the EasyScanner. It releases nothing on the C# side; the
			/// wrapper's own handle remains until the wrapper is disposed.
			/// </summary>
			[Register ("close", "()V", "GetCloseHandler")]
			public virtual unsafe void Close ()
			{
				if (id_close == IntPtr.Zero)
					id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			}

			/// <summary>
			/// Delegate cache for a C# override of GetSettingInfo.
			/// </summary>
			static Delegate cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
			/// <summary>
			/// The Func takes the target, a Symbology handle and a Setting handle, and returns a
			/// SettingInfo handle.
			/// </summary>
			static Delegate GetGetSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
			{
				if (cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
					cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_);
				return cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps both borrowed arguments, calls the override, and returns
			/// its ISettingInfo as a new local reference.
			/// </summary>
			static IntPtr n_GetSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo __ret = __this.GetSettingInfo (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSettingInfo(Symbology, Setting), which returns a SettingInfo.
			/// </summary>
			static IntPtr id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_;
			/// <summary>
			/// Fetches the SettingInfo for one setting of one symbology. Slot 0 holds the symbology
			/// and slot 1 the setting, following the descriptor.
			/// </summary>
			[Register ("getSettingInfo", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/api/SettingInfo;", "GetGetSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
			public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo GetSettingInfo (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
			{
				if (id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
					id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getSettingInfo", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/api/SettingInfo;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Assigned in either branch and returned once.
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo __ret;
				// The returned reference is wrapped as ISettingInfo with TransferLocalRef.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> (JNIEnv.CallObjectMethod  (Handle, id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingInfo", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/api/SettingInfo;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of GetSymbologySettingValue.
			/// </summary>
			static Delegate cb_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// The Func takes three object handles after env and this, and returns one.
			/// </summary>
			static Delegate GetGetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler ()
			{
				if (cb_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == null)
					cb_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_);
				return cb_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the symbology, setting and Object arguments as borrowed
			/// references and returns the override's result as a new local reference.
			/// </summary>
			static IntPtr n_GetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				// p2 is wrapped as a plain Java.Lang.Object because the descriptor types it as
				// java.lang.Object.
				global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetSymbologySettingValue (p0, p1, p2));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSymbologySettingValue, whose descriptor takes Symbology, Setting and Object
			/// and returns Object.
			/// </summary>
			static IntPtr id_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			/// <summary>
			/// Asks Java for a symbology setting value and returns it untyped as Java.Lang.Object;
			/// callers must cast or convert it themselves.
			/// </summary>
			[Register ("getSymbologySettingValue", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;", "GetGetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler")]
			public virtual unsafe global::Java.Lang.Object GetSymbologySettingValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Object p2)
			{
				if (id_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == IntPtr.Zero)
					id_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getSymbologySettingValue", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;");
				// Three slots, in the descriptor's order: symbology, setting, object.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				global::Java.Lang.Object __ret;
				// The result reference goes to GetObject with TransferLocalRef, producing a
				// Java.Lang.Object that owns it.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSymbologySettingValue", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of GetSymbologySettings.
			/// </summary>
			static Delegate cb_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in GetSymbologySettings' Register attribute.
			/// </summary>
			static Delegate GetGetSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_Handler ()
			{
				if (cb_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_ == null)
					cb_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_);
				return cb_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed Symbology and returns the C# list of ISetting
			/// as a Java List local reference.
			/// </summary>
			static IntPtr n_GetSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.ToLocalJniHandle (__this.GetSymbologySettings (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSymbologySettings(Symbology), which returns a List.
			/// </summary>
			static IntPtr id_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_;
			/// <summary>
			/// Lists the settings that Java reports for the symbology p0, wrapped as an IList of
			/// ISetting.
			/// </summary>
			[Register ("getSymbologySettings", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)Ljava/util/List;", "GetGetSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_Handler")]
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> GetSymbologySettings (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0)
			{
				if (id_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_ == IntPtr.Zero)
					id_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_ = JNIEnv.GetMethodID (class_ref, "getSymbologySettings", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)Ljava/util/List;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> __ret;
				// JavaList takes over the returned List reference.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSymbologySettings_Lcom_calmeza_calbelor_scanning_api_Symbology_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSymbologySettings", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of IsSymbologyEnabled.
			/// </summary>
			static Delegate cb_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_;
#pragma warning disable 0169
			/// <summary>
			/// The Func returns bool, matching the Z return in the descriptor.
			/// </summary>
			static Delegate GetIsSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Handler ()
			{
				if (cb_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ == null)
					cb_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_);
				return cb_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed Symbology and returns the override's answer.
			/// </summary>
			static bool n_IsSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.IsSymbologyEnabled (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of isSymbologyEnabled(Symbology)Z.
			/// </summary>
			static IntPtr id_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_;
			/// <summary>
			/// Asks Java whether the symbology p0 is enabled; SetSymbologyEnabled changes the same
			/// state from C#.
			/// </summary>
			[Register ("isSymbologyEnabled", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)Z", "GetIsSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Handler")]
			public virtual unsafe bool IsSymbologyEnabled (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0)
			{
				if (id_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ == IntPtr.Zero)
					id_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ = JNIEnv.GetMethodID (class_ref, "isSymbologyEnabled", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Assigned in both branches; no reference is involved because the result is a
				// boolean.
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSymbologyEnabled", "(Lcom/calmeza/calbelor/scanning/api/Symbology;)Z"), __args);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of SetScanReceiverEnabled.
			/// </summary>
			static Delegate cb_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z;
#pragma warning disable 0169
			/// <summary>
			/// The Action takes a ScanReceiver handle and a bool after env and this.
			/// </summary>
			static Delegate GetSetScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_ZHandler ()
			{
				if (cb_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z == null)
					cb_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SetScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z);
				return cb_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed ScanReceiver and passes it with the flag to
			/// the override.
			/// </summary>
			static void n_SetScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetScanReceiverEnabled (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of setScanReceiverEnabled(ScanReceiver, boolean).
			/// </summary>
			static IntPtr id_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z;
			/// <summary>
			/// Switches one receiver on or off. p0 is expected to be one of the objects from
			/// ScanReceivers.
			/// </summary>
			[Register ("setScanReceiverEnabled", "(Lcom/calmeza/calbelor/scanning/api/ScanReceiver;Z)V", "GetSetScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_ZHandler")]
			public virtual unsafe void SetScanReceiverEnabled (global::Com.Calmeza.Calbelor.Scanning.Api.IScanReceiver p0, bool p1)
			{
				if (id_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z == IntPtr.Zero)
					id_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z = JNIEnv.GetMethodID (class_ref, "setScanReceiverEnabled", "(Lcom/calmeza/calbelor/scanning/api/ScanReceiver;Z)V");
				// Slot 0 holds the receiver's handle and slot 1 the flag, following the
				// descriptor.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScanReceiverEnabled_Lcom_calmeza_calbelor_scanning_api_ScanReceiver_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScanReceiverEnabled", "(Lcom/calmeza/calbelor/scanning/api/ScanReceiver;Z)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of SetScanTimeout.
			/// </summary>
			static Delegate cb_setScanTimeout_I;
#pragma warning disable 0169
			/// <summary>
			/// The Action takes one int after env and this, matching (I)V.
			/// </summary>
			static Delegate GetSetScanTimeout_IHandler ()
			{
				if (cb_setScanTimeout_I == null)
					cb_setScanTimeout_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetScanTimeout_I);
				return cb_setScanTimeout_I;
			}

			/// <summary>
			/// Java-to-C# path; the int is passed unchanged to the override.
			/// </summary>
			static void n_SetScanTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetScanTimeout (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of setScanTimeout(I)V.
			/// </summary>
			static IntPtr id_setScanTimeout_I;
			/// <summary>
			/// Passes the int p0 to Java's setScanTimeout. No range or unit check happens on the C#
			/// side; Java decides how the value is interpreted.
			/// </summary>
			[Register ("setScanTimeout", "(I)V", "GetSetScanTimeout_IHandler")]
			public virtual unsafe void SetScanTimeout (int p0)
			{
				if (id_setScanTimeout_I == IntPtr.Zero)
					id_setScanTimeout_I = JNIEnv.GetMethodID (class_ref, "setScanTimeout", "(I)V");
				// The int is stored by value in the only slot.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScanTimeout_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScanTimeout", "(I)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of SetSymbologyEnabled.
			/// </summary>
			static Delegate cb_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z;
#pragma warning disable 0169
			/// <summary>
			/// The Action takes a Symbology handle and a bool after env and this.
			/// </summary>
			static Delegate GetSetSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ZHandler ()
			{
				if (cb_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z == null)
					cb_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SetSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z);
				return cb_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed Symbology and forwards it with the flag.
			/// </summary>
			static void n_SetSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetSymbologyEnabled (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of setSymbologyEnabled(Symbology, boolean).
			/// </summary>
			static IntPtr id_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z;
			/// <summary>
			/// Enables or disables the symbology p0 on the Java side; IsSymbologyEnabled reads the
			/// result back.
			/// </summary>
			[Register ("setSymbologyEnabled", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Z)V", "GetSetSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_ZHandler")]
			public virtual unsafe void SetSymbologyEnabled (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0, bool p1)
			{
				if (id_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z == IntPtr.Zero)
					id_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z = JNIEnv.GetMethodID (class_ref, "setSymbologyEnabled", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Z)V");
				// Symbology in slot 0, flag in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSymbologyEnabled_Lcom_calmeza_calbelor_scanning_api_Symbology_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSymbologyEnabled", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Z)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of SetSymbologySettingValue.
			/// </summary>
			static Delegate cb_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// The Action takes three object handles after env and this.
			/// </summary>
			static Delegate GetSetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler ()
			{
				if (cb_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == null)
					cb_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_);
				return cb_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the three borrowed arguments and forwards them to the
			/// override.
			/// </summary>
			static void n_SetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.SetSymbologySettingValue (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of setSymbologySettingValue(Symbology, Setting, Object)V.
			/// </summary>
			static IntPtr id_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			/// <summary>
			/// Stores p2 as the value of setting p1 for symbology p0. p2 is untyped, so any
			/// conversion to the type Java expects must happen before the call.
			/// </summary>
			[Register ("setSymbologySettingValue", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)V", "GetSetSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler")]
			public virtual unsafe void SetSymbologySettingValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Object p2)
			{
				if (id_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == IntPtr.Zero)
					id_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setSymbologySettingValue", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)V");
				// Three slots in descriptor order: symbology, setting, value.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSymbologySettingValue_Lcom_calmeza_calbelor_scanning_api_Symbology_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSymbologySettingValue", "(Lcom/calmeza/calbelor/scanning/api/Symbology;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of StartScan.
			/// </summary>
			static Delegate cb_startScan;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in StartScan's Register attribute.
			/// </summary>
			static Delegate GetStartScanHandler ()
			{
				if (cb_startScan == null)
					cb_startScan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScan);
				return cb_startScan;
			}

			/// <summary>
			/// Java's startScan() on a subclass runs the C# StartScan.
			/// </summary>
			static void n_StartScan (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.StartScan ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of startScan()V.
			/// </summary>
			static IntPtr id_startScan;
			/// <summary>
			/// Calls Java's startScan(); StopScan calls the matching Java stopScan().
			/// </summary>
			[Register ("startScan", "()V", "GetStartScanHandler")]
			public virtual unsafe void StartScan ()
			{
				if (id_startScan == IntPtr.Zero)
					id_startScan = JNIEnv.GetMethodID (class_ref, "startScan", "()V");
				// An exact EasyScanner calls virtually; a subclass calls nonvirtually, so
				// base.StartScan() from an override reaches Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startScan);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScan", "()V"));
			}

			/// <summary>
			/// Delegate cache for a C# override of StartScannerSettingsActivity.
			/// </summary>
			static Delegate cb_startScannerSettingsActivity;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in that method's Register attribute.
			/// </summary>
			static Delegate GetStartScannerSettingsActivityHandler ()
			{
				if (cb_startScannerSettingsActivity == null)
					cb_startScannerSettingsActivity = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScannerSettingsActivity);
				return cb_startScannerSettingsActivity;
			}

			/// <summary>
			/// Java's startScannerSettingsActivity() on a subclass runs the C# override.
			/// </summary>
			static void n_StartScannerSettingsActivity (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.StartScannerSettingsActivity ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of startScannerSettingsActivity()V.
			/// </summary>
			static IntPtr id_startScannerSettingsActivity;
			/// <summary>
			/// Calls Java's startScannerSettingsActivity() with no arguments; whatever it starts is
			/// done on the Java side.
			/// </summary>
			[Register ("startScannerSettingsActivity", "()V", "GetStartScannerSettingsActivityHandler")]
			public virtual unsafe void StartScannerSettingsActivity ()
			{
				if (id_startScannerSettingsActivity == IntPtr.Zero)
					id_startScannerSettingsActivity = JNIEnv.GetMethodID (class_ref, "startScannerSettingsActivity", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startScannerSettingsActivity);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScannerSettingsActivity", "()V"));
			}

			/// <summary>
			/// Delegate cache for a C# override of StopScan.
			/// </summary>
			static Delegate cb_stopScan;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in StopScan's Register attribute.
			/// </summary>
			static Delegate GetStopScanHandler ()
			{
				if (cb_stopScan == null)
					cb_stopScan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScan);
				return cb_stopScan;
			}

			/// <summary>
			/// Java's stopScan() on a subclass runs the C# StopScan.
			/// </summary>
			static void n_StopScan (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.EasyScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.StopScan ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of stopScan()V.
			/// </summary>
			static IntPtr id_stopScan;
			/// <summary>
			/// Calls Java's stopScan(), the counterpart of StartScan.
			/// </summary>
			[Register ("stopScan", "()V", "GetStopScanHandler")]
			public virtual unsafe void StopScan ()
			{
				if (id_stopScan == IntPtr.Zero)
					id_stopScan = JNIEnv.GetMethodID (class_ref, "stopScan", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stopScan);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopScan", "()V"));
			}

		}

		/// <summary>
		/// C# view of the Java ScanStatusListener interface. The attribute names
		/// IScanStatusListenerInvoker as the type used to wrap Java objects that implement it, so a
		/// listener coming from Java can be used as this interface.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$ScanStatusListener", "", "Com.Calmeza.Calbelor.Scanning.Api.ScanManager/IScanStatusListenerInvoker")]
		public interface IScanStatusListener : IJavaObject, IDisposable
		{

			/// <summary>
			/// The connector names the handler method on the invoker type together with its
			/// assembly, because an interface has no code of its own to host the callback delegate.
			/// </summary>
			[Register ("onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanStatus;)V", "GetOnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_Handler:Com.Calmeza.Calbelor.Scanning.Api.ScanManager/IScanStatusListenerInvoker, MetricBarcodeLib")]
			void OnScanStatus (global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0);

		}

		/// <summary>
		/// Wraps any Java object that implements ScanStatusListener. Calls on it go to whatever
		/// onScanStatus the object's actual Java class provides.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$ScanStatusListener", DoNotGenerateAcw=true)]
		internal class IScanStatusListenerInvoker : global::Java.Lang.Object, IScanStatusListener {

			/// <summary>
			/// Per-instance global reference to the actual Java class of the wrapped object,
			/// created in the constructor and deleted in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed IScanStatusListener for handle, creating a wrapper if none
			/// exists, with ownership as given by transfer.
			/// </summary>
			public static new IScanStatusListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IScanStatusListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, so a handle whose object does not implement
			/// the interface is rejected before the wrapper takes it over.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// IsInstanceOf tests the object against the interface class. On failure the
				// message names the object's real class and the expected interface.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.calmeza.calbelor.scanning.api.ScanManager.ScanStatusListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference before the base Dispose and zeroes it, so a second
			/// Dispose finds zero and does not delete the reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validates the handle, then records the object's runtime class for method lookup.
			/// </summary>
			public IScanStatusListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one because
				// the class is needed for as long as the wrapper lives, well after this JNI frame
				// ends.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static reference to the interface class itself, found when the type is initialised
			/// and used only by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$ScanStatusListener");

			/// <summary>
			/// Returns the object's own class rather than the interface, so method IDs are resolved
			/// on the real implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IScanStatusListenerInvoker); }
			}

			/// <summary>
			/// Delegate cache for Java calls into C# implementations of IScanStatusListener.
			/// </summary>
			static Delegate cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the interface method's Register attribute; it is found on this
			/// invoker type because the interface cannot hold it.
			/// </summary>
			static Delegate GetOnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_Handler ()
			{
				if (cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ == null)
					cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_);
				return cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_;
			}

			/// <summary>
			/// Called from Java when a C# class that implements IScanStatusListener gets
			/// onScanStatus. It looks up the managed implementer and passes it the wrapped
			/// ScanStatus.
			/// </summary>
			static void n_OnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.IScanStatusListener __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.IScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The ScanStatus reference is borrowed from the Java caller, hence DoNotTransfer.
				global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnScanStatus (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Instance field rather than static: it is resolved on this instance's class_ref, and
			/// wrapped objects may be of different Java classes.
			/// </summary>
			IntPtr id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_;
			/// <summary>
			/// Sends p0 to the wrapped Java listener's onScanStatus.
			/// </summary>
			public unsafe void OnScanStatus (global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0)
			{
				if (id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ == IntPtr.Zero)
					id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ = JNIEnv.GetMethodID (class_ref, "onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanStatus;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Always a virtual call: the invoker stands for a Java implementation, so the Java
				// object's own class chooses the method.
				JNIEnv.CallVoidMethod (Handle, id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_, __args);
			}

		}
		
		/// <summary>
		/// Event data that carries the single IScanStatus delivered to onScanStatus.
		/// </summary>
		public class ScanStatusEventArgs : EventArgs
		{
			/// <summary>
			/// Stores the status so that handlers can read it through P0.
			/// </summary>
			public ScanStatusEventArgs (global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Set once in the constructor and never changed afterwards.
			/// </summary>
			global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0;
			public global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Java-backed listener that turns each onScanStatus call into an EventHandler invocation.
		/// The attribute names the Java class that stands in for this object on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/calmeza/calbelor/scanning/api/ScanManager_ScanStatusListenerImplementor")]
		internal sealed class IScanStatusListenerImplementor : global::Java.Lang.Object, IScanStatusListener {
			
			/// <summary>
			/// Object passed as the sender to every handler, fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java object by class name with the no-argument descriptor before the
			/// body runs, then finishes construction and stores the sender.
			/// </summary>
			public IScanStatusListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/calmeza/calbelor/scanning/api/ScanManager_ScanStatusListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor now that the handle is set.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast handler list. It starts as null, in which case status calls are dropped.
			/// </summary>
			public EventHandler<ScanStatusEventArgs> Handler;

			/// <summary>
			/// Called when Java delivers a status to this listener. It invokes every attached
			/// handler with the sender and a new ScanStatusEventArgs.
			/// </summary>
			public void OnScanStatus (global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0)
			{
				// Reads the field once, so a handler removed on another thread between the null
				// check and the call cannot cause a null invocation.
				EventHandler<ScanStatusEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new ScanStatusEventArgs (p0));
			}

			/// <summary>
			/// True when no handler remains attached. value must not be null, because the field is
			/// read without a check.
			/// </summary>
			internal static bool __IsEmpty (IScanStatusListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		
		/// <summary>
		/// Wraps ScanManager$Scanner. It has only a protected constructor, so wrappers come from
		/// Java results such as OpenScanner. Settings are organised as groups of settings, read and
		/// written through GetSettings, GetSettingInfo, GetValue and SetValue, and SetCallback
		/// attaches a ScannerCallback.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$Scanner", DoNotGenerateAcw=true)]
		public class Scanner : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for ScanManager$Scanner, cached on first use.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$Scanner", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Scanner); }
			}

			/// <summary>
			/// Used by the runtime when Java returns a Scanner object.
			/// </summary>
			protected Scanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Delegate cache for a C# override of IsClosed.
			/// </summary>
			static Delegate cb_isClosed;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in IsClosed's Register attribute.
			/// </summary>
			static Delegate GetIsClosedHandler ()
			{
				if (cb_isClosed == null)
					cb_isClosed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsClosed);
				return cb_isClosed;
			}

			/// <summary>
			/// Java's isClosed() on a subclass is answered from the C# property.
			/// </summary>
			static bool n_IsClosed (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsClosed;
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of isClosed()Z.
			/// </summary>
			static IntPtr id_isClosed;
			/// <summary>
			/// Reports what Java returns from isClosed(), which Close is expected to change on the
			/// Java side.
			/// </summary>
			public virtual bool IsClosed {
				[Register ("isClosed", "()Z", "GetIsClosedHandler")]
				get {
					if (id_isClosed == IntPtr.Zero)
						id_isClosed = JNIEnv.GetMethodID (class_ref, "isClosed", "()Z");
					// Virtual call for an exact Scanner; a nonvirtual call on ThresholdClass for
					// subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isClosed);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isClosed", "()Z"));
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of Scanner.IsScannerReady, separate from the
			/// EasyScanner cache of the same name.
			/// </summary>
			static Delegate cb_isScannerReady;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetIsScannerReadyHandler ()
			{
				if (cb_isScannerReady == null)
					cb_isScannerReady = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScannerReady);
				return cb_isScannerReady;
			}

			/// <summary>
			/// Java's isScannerReady() on a subclassed Scanner reads the C# property.
			/// </summary>
			static bool n_IsScannerReady (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsScannerReady;
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of isScannerReady()Z on the Scanner class.
			/// </summary>
			static IntPtr id_isScannerReady;
			/// <summary>
			/// Read-only readiness flag. ScannerCallback.OnScannerReady is the path by which Java
			/// reports changes to it.
			/// </summary>
			public virtual bool IsScannerReady {
				[Register ("isScannerReady", "()Z", "GetIsScannerReadyHandler")]
				get {
					if (id_isScannerReady == IntPtr.Zero)
						id_isScannerReady = JNIEnv.GetMethodID (class_ref, "isScannerReady", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isScannerReady);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isScannerReady", "()Z"));
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of ScannerInfo.
			/// </summary>
			static Delegate cb_getScannerInfo;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the getter's Register attribute.
			/// </summary>
			static Delegate GetGetScannerInfoHandler ()
			{
				if (cb_getScannerInfo == null)
					cb_getScannerInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScannerInfo);
				return cb_getScannerInfo;
			}

			/// <summary>
			/// Returns the C# ScannerInfo to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetScannerInfo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ScannerInfo);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getScannerInfo on the Scanner class.
			/// </summary>
			static IntPtr id_getScannerInfo;
			/// <summary>
			/// Read-only description of this scanner, wrapped around the returned reference.
			/// </summary>
			public virtual global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo ScannerInfo {
				[Register ("getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;", "GetGetScannerInfoHandler")]
				get {
					if (id_getScannerInfo == IntPtr.Zero)
						id_getScannerInfo = JNIEnv.GetMethodID (class_ref, "getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;");
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (JNIEnv.CallObjectMethod  (Handle, id_getScannerInfo), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of SettingGroups.
			/// </summary>
			static Delegate cb_getSettingGroups;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in SettingGroups' Register attribute.
			/// </summary>
			static Delegate GetGetSettingGroupsHandler ()
			{
				if (cb_getSettingGroups == null)
					cb_getSettingGroups = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSettingGroups);
				return cb_getSettingGroups;
			}

			/// <summary>
			/// Returns the C# list of ISettingGroup to Java as a Java List local reference.
			/// </summary>
			static IntPtr n_GetSettingGroups (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.ToLocalJniHandle (__this.SettingGroups);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSettingGroups()Ljava/util/List;.
			/// </summary>
			static IntPtr id_getSettingGroups;
			/// <summary>
			/// Lists the setting groups that Java exposes. Each group is the first key for
			/// GetSettings, GetSettingInfo, GetValue and SetValue.
			/// </summary>
			public virtual global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> SettingGroups {
				[Register ("getSettingGroups", "()Ljava/util/List;", "GetGetSettingGroupsHandler")]
				get {
					if (id_getSettingGroups == IntPtr.Zero)
						id_getSettingGroups = JNIEnv.GetMethodID (class_ref, "getSettingGroups", "()Ljava/util/List;");
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSettingGroups), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingGroups", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Delegate cache for a C# override of Close.
			/// </summary>
			static Delegate cb_close;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in Close's Register attribute.
			/// </summary>
			static Delegate GetCloseHandler ()
			{
				if (cb_close == null)
					cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
				return cb_close;
			}

			/// <summary>
			/// Java's close() on a subclassed Scanner runs the C# Close.
			/// </summary>
			static void n_Close (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Close ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of close()V on the Scanner class.
			/// </summary>
			static IntPtr id_close;
			/// <summary>
			/// Calls Java's close() on this scanner; IsClosed then reports whatever Java reports.
			/// </summary>
			[Register ("close", "()V", "GetCloseHandler")]
			public virtual unsafe void Close ()
			{
				if (id_close == IntPtr.Zero)
					id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			}

			/// <summary>
			/// Delegate cache for a C# override of GetSettingInfo.
			/// </summary>
			static Delegate cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
			/// <summary>
			/// The Func takes a SettingGroup handle and a Setting handle and returns a SettingInfo
			/// handle.
			/// </summary>
			static Delegate GetGetSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
			{
				if (cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
					cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
				return cb_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed group and setting, calls the override, and
			/// returns its ISettingInfo as a local reference.
			/// </summary>
			static IntPtr n_GetSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo __ret = __this.GetSettingInfo (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSettingInfo(SettingGroup, Setting). This descriptor differs from
			/// EasyScanner's overload, which takes a Symbology first.
			/// </summary>
			static IntPtr id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
			/// <summary>
			/// Fetches the SettingInfo for setting p1 in group p0.
			/// </summary>
			[Register ("getSettingInfo", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/api/SettingInfo;", "GetGetSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
			public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo GetSettingInfo (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
			{
				if (id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
					id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getSettingInfo", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/api/SettingInfo;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Assigned in both branches and returned once.
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> (JNIEnv.CallObjectMethod  (Handle, id_getSettingInfo_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingInfo", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Lcom/calmeza/calbelor/scanning/api/SettingInfo;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of GetSettings.
			/// </summary>
			static Delegate cb_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in GetSettings' Register attribute.
			/// </summary>
			static Delegate GetGetSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Handler ()
			{
				if (cb_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ == null)
					cb_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_);
				return cb_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed group and returns the C# settings list as a
			/// Java List local reference.
			/// </summary>
			static IntPtr n_GetSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.ToLocalJniHandle (__this.GetSettings (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getSettings(SettingGroup), which returns a List.
			/// </summary>
			static IntPtr id_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_;
			/// <summary>
			/// Lists the settings in group p0, which usually comes from SettingGroups.
			/// </summary>
			[Register ("getSettings", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/List;", "GetGetSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Handler")]
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> GetSettings (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0)
			{
				if (id_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ == IntPtr.Zero)
					id_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_ = JNIEnv.GetMethodID (class_ref, "getSettings", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/List;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> __ret;
				// JavaList takes over the returned List reference.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSettings_Lcom_calmeza_calbelor_scanning_api_SettingGroup_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettings", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of the two-argument GetValue.
			/// </summary>
			static Delegate cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
#pragma warning disable 0169
			/// <summary>
			/// The Func takes group and setting handles and returns an object handle.
			/// </summary>
			static Delegate GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler ()
			{
				if (cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == null)
					cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_);
				return cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
			}

			/// <summary>
			/// Java-to-C# path for the two-argument getValue; it returns the override's value as a
			/// local reference.
			/// </summary>
			static IntPtr n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object __ret = __this.GetValue (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getValue(SettingGroup, Setting). The three-argument overload has a different
			/// descriptor and its own cache.
			/// </summary>
			static IntPtr id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_;
			/// <summary>
			/// Reads the value of setting p1 in group p0 as an untyped Java.Lang.Object.
			/// </summary>
			[Register ("getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;", "GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Handler")]
			public virtual unsafe global::Java.Lang.Object GetValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1)
			{
				if (id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ == IntPtr.Zero)
					id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_ = JNIEnv.GetMethodID (class_ref, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;");
				// Group in slot 0, setting in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Java.Lang.Object __ret;
				// The result is wrapped with TransferLocalRef, so the returned object owns its
				// reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of the three-argument GetValue.
			/// </summary>
			static Delegate cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// The Func takes three object handles after env and this and returns one.
			/// </summary>
			static Delegate GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler ()
			{
				if (cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == null)
					cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_);
				return cb_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-C# path for the three-argument getValue. All three arguments are borrowed,
			/// and the result goes back as a local reference.
			/// </summary>
			static IntPtr n_GetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				// p2 is wrapped as a plain Java.Lang.Object because the descriptor types it as
				// java.lang.Object.
				global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetValue (p0, p1, p2));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of getValue(SettingGroup, Setting, Object). JNI tells it apart from the
			/// two-argument form by the trailing Ljava/lang/Object; in the parameter list.
			/// </summary>
			static IntPtr id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			/// <summary>
			/// Overload that also sends the untyped p2 to Java's three-argument getValue; the Java
			/// method decides how p2 is used.
			/// </summary>
			[Register ("getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;", "GetGetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler")]
			public virtual unsafe global::Java.Lang.Object GetValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Object p2)
			{
				if (id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == IntPtr.Zero)
					id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;");
				// Three slots in descriptor order: group, setting, object.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				global::Java.Lang.Object __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for a C# override of Scanner.SetCallback.
			/// </summary>
			static Delegate cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in SetCallback's Register attribute.
			/// </summary>
			static Delegate GetSetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_Handler ()
			{
				if (cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_ == null)
					cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_);
				return cb_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the borrowed ScannerCallback and passes it to the
			/// override.
			/// </summary>
			static void n_SetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetCallback (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of setCallback, which takes a ScanManager$ScannerCallback; it is distinct from
			/// ScanManager.SetCallback, which takes an ApiCallback.
			/// </summary>
			static IntPtr id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_;
			/// <summary>
			/// Gives Java the ScannerCallback whose OnScanStatus, OnScannerReady and
			/// OnSettingsChanged it can call for this scanner.
			/// </summary>
			[Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$ScannerCallback;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_Handler")]
			public virtual unsafe void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback p0)
			{
				if (id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_ == IntPtr.Zero)
					id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$ScannerCallback;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCallback_Lcom_calmeza_calbelor_scanning_api_ScanManager_ScannerCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCallback", "(Lcom/calmeza/calbelor/scanning/api/ScanManager$ScannerCallback;)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of SetValue.
			/// </summary>
			static Delegate cb_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// The Action takes three object handles after env and this.
			/// </summary>
			static Delegate GetSetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler ()
			{
				if (cb_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == null)
					cb_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_);
				return cb_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-C# path. It wraps the group, setting and value, then calls the override.
			/// </summary>
			static void n_SetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISetting> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.SetValue (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of setValue(SettingGroup, Setting, Object)V.
			/// </summary>
			static IntPtr id_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_;
			/// <summary>
			/// Stores the untyped p2 as the value of setting p1 in group p0; it is the write side
			/// of the two-argument GetValue.
			/// </summary>
			[Register ("setValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)V", "GetSetValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_Handler")]
			public virtual unsafe void SetValue (global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup p0, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting p1, global::Java.Lang.Object p2)
			{
				if (id_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ == IntPtr.Zero)
					id_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)V");
				// Three slots in descriptor order: group, setting, value.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setValue_Lcom_calmeza_calbelor_scanning_api_SettingGroup_Lcom_calmeza_calbelor_scanning_api_Setting_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setValue", "(Lcom/calmeza/calbelor/scanning/api/SettingGroup;Lcom/calmeza/calbelor/scanning/api/Setting;Ljava/lang/Object;)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of Scanner.StartScannerSettingsActivity.
			/// </summary>
			static Delegate cb_startScannerSettingsActivity;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in that method's Register attribute.
			/// </summary>
			static Delegate GetStartScannerSettingsActivityHandler ()
			{
				if (cb_startScannerSettingsActivity == null)
					cb_startScannerSettingsActivity = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScannerSettingsActivity);
				return cb_startScannerSettingsActivity;
			}

			/// <summary>
			/// Java's startScannerSettingsActivity() on a subclassed Scanner runs the C# override.
			/// </summary>
			static void n_StartScannerSettingsActivity (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.Scanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.StartScannerSettingsActivity ();
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of startScannerSettingsActivity()V on the Scanner class.
			/// </summary>
			static IntPtr id_startScannerSettingsActivity;
			/// <summary>
			/// Calls Java's startScannerSettingsActivity() for this scanner, with the usual virtual
			/// or nonvirtual choice.
			/// </summary>
			[Register ("startScannerSettingsActivity", "()V", "GetStartScannerSettingsActivityHandler")]
			public virtual unsafe void StartScannerSettingsActivity ()
			{
				if (id_startScannerSettingsActivity == IntPtr.Zero)
					id_startScannerSettingsActivity = JNIEnv.GetMethodID (class_ref, "startScannerSettingsActivity", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startScannerSettingsActivity);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScannerSettingsActivity", "()V"));
			}

		}
		
		/// <summary>
		/// Bound Java callback class for per-scanner events. A C# subclass overrides OnScanStatus,
		/// OnScannerReady or OnSettingsChanged and is passed to Scanner.SetCallback, and Java's
		/// calls arrive through the n_ methods.
		/// </summary>
		[Register ("com/calmeza/calbelor/scanning/api/ScanManager$ScannerCallback", DoNotGenerateAcw=true)]
		public class ScannerCallback : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for ScanManager$ScannerCallback, cached on first use.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/ScanManager$ScannerCallback", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ScannerCallback); }
			}

			/// <summary>
			/// Attaches a wrapper to a Java ScannerCallback that already exists.
			/// </summary>
			protected ScannerCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor ID for &lt;init&gt;()V, used only when the exact ScannerCallback type is
			/// constructed.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Creates a new Java ScannerCallback. The descriptor has no parameters, so no argument
			/// array is built.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public ScannerCallback ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when the runtime has already bound a Java object.
				if (Handle != IntPtr.Zero)
					return;

				// Subclasses are created through their own Java wrapper class, so Java calls reach
				// their overrides.
				if (GetType () != typeof (ScannerCallback)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Path for an exact ScannerCallback: look up the constructor once and create the
				// object through class_ref.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Delegate cache for a C# override of OnScanStatus.
			/// </summary>
			static Delegate cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in OnScanStatus' Register attribute.
			/// </summary>
			static Delegate GetOnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_Handler ()
			{
				if (cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ == null)
					cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_);
				return cb_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_;
			}

			/// <summary>
			/// Java-to-C# path. It finds the managed subclass and passes it the borrowed ScanStatus
			/// as IScanStatus.
			/// </summary>
			static void n_OnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnScanStatus (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of onScanStatus(ScanStatus)V on the callback class.
			/// </summary>
			static IntPtr id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_;
			/// <summary>
			/// Invokes Java's onScanStatus with p0; an override reaches it through
			/// base.OnScanStatus(p0).
			/// </summary>
			[Register ("onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanStatus;)V", "GetOnScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_Handler")]
			public virtual unsafe void OnScanStatus (global::Com.Calmeza.Calbelor.Scanning.Api.IScanStatus p0)
			{
				if (id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ == IntPtr.Zero)
					id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_ = JNIEnv.GetMethodID (class_ref, "onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanStatus;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A subclass calls nonvirtually so that base calls do not loop back into the
				// override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onScanStatus_Lcom_calmeza_calbelor_scanning_api_ScanStatus_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScanStatus", "(Lcom/calmeza/calbelor/scanning/api/ScanStatus;)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of OnScannerReady.
			/// </summary>
			static Delegate cb_onScannerReady_Z;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in OnScannerReady's Register attribute.
			/// </summary>
			static Delegate GetOnScannerReady_ZHandler ()
			{
				if (cb_onScannerReady_Z == null)
					cb_onScannerReady_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnScannerReady_Z);
				return cb_onScannerReady_Z;
			}

			/// <summary>
			/// Java's onScannerReady(boolean) on a subclass passes the flag to the C# override.
			/// </summary>
			static void n_OnScannerReady_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnScannerReady (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of onScannerReady(Z)V.
			/// </summary>
			static IntPtr id_onScannerReady_Z;
			/// <summary>
			/// Invokes Java's onScannerReady with p0, which is passed by value in one slot.
			/// </summary>
			[Register ("onScannerReady", "(Z)V", "GetOnScannerReady_ZHandler")]
			public virtual unsafe void OnScannerReady (bool p0)
			{
				if (id_onScannerReady_Z == IntPtr.Zero)
					id_onScannerReady_Z = JNIEnv.GetMethodID (class_ref, "onScannerReady", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onScannerReady_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScannerReady", "(Z)V"), __args);
			}

			/// <summary>
			/// Delegate cache for a C# override of OnSettingsChanged.
			/// </summary>
			static Delegate cb_onSettingsChanged_Ljava_util_List_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in OnSettingsChanged' Register attribute.
			/// </summary>
			static Delegate GetOnSettingsChanged_Ljava_util_List_Handler ()
			{
				if (cb_onSettingsChanged_Ljava_util_List_ == null)
					cb_onSettingsChanged_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSettingsChanged_Ljava_util_List_);
				return cb_onSettingsChanged_Ljava_util_List_;
			}

			/// <summary>
			/// Java-to-C# path. It presents the borrowed List as an IList of ISettingInfo and
			/// passes it to the override.
			/// </summary>
			static void n_OnSettingsChanged_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ScanManager.ScannerCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer leaves ownership of the List reference with the Java caller.
				global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> p0 = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSettingsChanged (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// ID of onSettingsChanged(Ljava/util/List;)V.
			/// </summary>
			static IntPtr id_onSettingsChanged_Ljava_util_List_;
			/// <summary>
			/// Sends p0 to Java's onSettingsChanged as a java.util.List.
			/// </summary>
			[Register ("onSettingsChanged", "(Ljava/util/List;)V", "GetOnSettingsChanged_Ljava_util_List_Handler")]
			public virtual unsafe void OnSettingsChanged (global::System.Collections.Generic.IList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo> p0)
			{
				if (id_onSettingsChanged_Ljava_util_List_ == IntPtr.Zero)
					id_onSettingsChanged_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onSettingsChanged", "(Ljava/util/List;)V");
				// Builds a Java List local reference for p0, which the finally block frees.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingInfo>.ToLocalJniHandle (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onSettingsChanged_Ljava_util_List_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSettingsChanged", "(Ljava/util/List;)V"), __args);
				} finally {
					// Frees the List reference even when the Java call throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
