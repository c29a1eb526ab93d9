/*
 * Lets .NET code call a Java object that implements the
 * com.calmeza.calbelor.scanning.internal.IScanService interface through JNI, and lets Java call a
 * managed implementation of that interface. The constructor first checks the handle against the
 * interface class, then keeps a global reference to the object's concrete class. The public
 * methods use that reference to look up JNI method IDs once, pack arguments into a stack-allocated
 * JValue array, call the Java method and wrap any returned object. The static n_ methods do the
 * reverse: they turn raw JNI handles into managed objects and call the managed IScanService. The
 * Get…Handler methods build and cache the delegates for those n_ methods. Dispose frees the class
 * reference.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal
{
	/// <summary>
	/// Binds this type to the Java interface name; DoNotGenerateAcw stops a Java callable wrapper
	/// from being generated for this class.
	/// </summary>
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/IScanService", DoNotGenerateAcw=true)]
	internal class IScanServiceInvoker : global::Java.Lang.Object, IScanService {
		/// <summary>
		/// Global JNI reference to the runtime class of the wrapped instance, set in the
		/// constructor. Every GetMethodID call below resolves against it. It must stay valid until
		/// Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for the handle; transfer says whether the JNI reference passed
		/// in now belongs to the returned object.
		/// </summary>
		public static new global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base-call expression, before any wrapper state exists. A
		/// handle to an object that does not implement the interface therefore throws
		/// InvalidCastException without creating a half-built peer.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.calmeza.calbelor.scanning.internal.IScanService"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it means a second Dispose call skips DeleteGlobalRef
		/// instead of deleting the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IScanServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Uses the instance's concrete class rather than the interface class, so the later
			// method lookups find the object's real implementation. The local reference is
			// promoted to a global one because a local reference would stop being valid once the
			// current native frame ends. The local reference is then deleted so it does not sit in
			// the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reported to the base object as the Java class this wrapper stands for; it is the same
		/// global reference that Dispose releases.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IScanServiceInvoker); }
		}

		/// <summary>
		/// Static lookup of the interface class, used only by Validate. It is shared by every
		/// instance and is not released by Dispose.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/IScanService");

		/// <summary>
		/// Delegate cached once per process so that repeated handler requests reuse the same
		/// marshalling wrapper.
		/// </summary>
		static Delegate cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and returns the cached one afterwards.
		/// JNINativeWrapper.CreateDelegate wraps n_AddScanReceiver… so it can be invoked from Java
		/// as a native method.
		/// </summary>
		static Delegate GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler ()
		{
			if (cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ == null)
				cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_);
			return cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
		}

		/// <summary>
		/// Entry point when Java calls addScanReceiver on a managed implementation. Every incoming
		/// handle is borrowed (DoNotTransfer), so none of them is deleted here. The string and
		/// receiver are turned into managed values before the call.
		/// </summary>
		static void n_AddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.AddScanReceiver (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance; it stays zero until the first call and is then reused.
		/// </summary>
		IntPtr id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
		/// <summary>
		/// Converts p0 into a new Java string local reference and passes p1 as a JNI int. p2 is
		/// passed as the Java object it wraps. After the void call the string reference is deleted,
		/// because it was created here and is not owned by Java.
		/// </summary>
		public unsafe void AddScanReceiver (string p0, int p1, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2)
		{
			if (id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ == IntPtr.Zero)
				id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ = JNIEnv.GetMethodID (class_ref, "addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Three slots, one for each Java parameter, in the order of the signature (String,
			// int, IScanReceiver).
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of get(long, long, long).
		/// </summary>
		static Delegate cb_get_JJJ;
#pragma warning disable 0169
		static Delegate GetGet_JJJHandler ()
		{
			if (cb_get_JJJ == null)
				cb_get_JJJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, long, IntPtr>) n_Get_JJJ);
			return cb_get_JJJ;
		}

		/// <summary>
		/// Calls the managed Get and hands Java a new local reference to the result through
		/// ToLocalJniHandle, which Java then owns.
		/// </summary>
		static IntPtr n_Get_JJJ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_get_JJJ;
		/// <summary>
		/// Passes the three longs as JNI long (J) values. The returned object reference is wrapped
		/// with TransferLocalRef, so the managed ParcelableObject takes over the local reference
		/// and no separate delete is needed.
		/// </summary>
		public unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject Get (long p0, long p1, long p2)
		{
			if (id_get_JJJ == IntPtr.Zero)
				id_get_JJJ = JNIEnv.GetMethodID (class_ref, "get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod  (Handle, id_get_JJJ, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getChangesSince(long, long).
		/// </summary>
		static Delegate cb_getChangesSince_JJ;
#pragma warning disable 0169
		static Delegate GetGetChangesSince_JJHandler ()
		{
			if (cb_getChangesSince_JJ == null)
				cb_getChangesSince_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr>) n_GetChangesSince_JJ);
			return cb_getChangesSince_JJ;
		}

		/// <summary>
		/// Borrows the this handle, forwards both longs and returns the result to Java as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetChangesSince_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetChangesSince (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_getChangesSince_JJ;
		/// <summary>
		/// Same pattern as Get with two long arguments. The result's local reference is transferred
		/// to the returned wrapper.
		/// </summary>
		public unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetChangesSince (long p0, long p1)
		{
			if (id_getChangesSince_JJ == IntPtr.Zero)
				id_getChangesSince_JJ = JNIEnv.GetMethodID (class_ref, "getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod  (Handle, id_getChangesSince_JJ, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getCustomizable(long).
		/// </summary>
		static Delegate cb_getCustomizable_J;
#pragma warning disable 0169
		static Delegate GetGetCustomizable_JHandler ()
		{
			if (cb_getCustomizable_J == null)
				cb_getCustomizable_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetCustomizable_J);
			return cb_getCustomizable_J;
		}

		/// <summary>
		/// Forwards the single long and returns the ParcelableObject to Java as a fresh local
		/// reference.
		/// </summary>
		static IntPtr n_GetCustomizable_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetCustomizable (p0));
		}
#pragma warning restore 0169

		IntPtr id_getCustomizable_J;
		/// <summary>
		/// One-argument call; the JValue array has exactly one slot, matching the (J) signature.
		/// </summary>
		public unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetCustomizable (long p0)
		{
			if (id_getCustomizable_J == IntPtr.Zero)
				id_getCustomizable_J = JNIEnv.GetMethodID (class_ref, "getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod  (Handle, id_getCustomizable_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of set, whose Func type ends in long because
		/// the Java method returns J.
		/// </summary>
		static Delegate cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
#pragma warning disable 0169
		static Delegate GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler ()
		{
			if (cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == null)
				cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, long, IntPtr, long>) n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_);
			return cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
		}

		/// <summary>
		/// The ParcelableObject handle is borrowed, not owned. The long returned by the managed Set
		/// goes straight back to Java with no conversion.
		/// </summary>
		static long n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2, IntPtr native_p3)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (native_p3, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.Set (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
		/// <summary>
		/// Four arguments in signature order (three longs, then the ParcelableObject).
		/// CallLongMethod returns the Java long directly, so no wrapping or reference cleanup is
		/// needed for the result.
		/// </summary>
		public unsafe long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3)
		{
			if (id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == IntPtr.Zero)
				id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNIEnv.GetMethodID (class_ref, "set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			long __ret = JNIEnv.CallLongMethod  (Handle, id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_, __args);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of setCallback(IScanServiceCallback, String).
		/// </summary>
		static Delegate cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_Handler ()
		{
			if (cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ == null)
				cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_);
			return cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the callback handle and the string, both borrowed, before calling the managed
		/// SetCallback.
		/// </summary>
		static void n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCallback (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
		/// <summary>
		/// Here the string is the second argument, so native_p1 fills slot 1. It is created as a
		/// local reference and deleted once the void call returns.
		/// </summary>
		public unsafe void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0, string p1)
		{
			if (id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ == IntPtr.Zero)
				id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod  (Handle, id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_asBinder;
#pragma warning disable 0169
		/// <summary>
		/// Creates the asBinder delegate on the first request and reuses it on later ones.
		/// </summary>
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Returns the managed AsBinder result to Java as a new local reference.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments, so no JValue array is built. The method ID is cached in id_asBinder,
		/// declared below, and the returned IBinder takes over the local reference.
		/// </summary>
		public global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod  (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_asBinder;
	}
}
