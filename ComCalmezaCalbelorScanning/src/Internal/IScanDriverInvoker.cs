/*
 * Wraps a Java object implementing the IScanDriver interface so managed code can call its get,
 * set, setCallback and asBinder methods through JNI. It also provides static entry points that
 * route Java calls back into a managed IScanDriver. The constructor checks the handle's type, then
 * keeps a global reference to the instance's runtime class. Each instance method looks up its Java
 * method ID against that class on first use and invokes it on Handle. Dispose frees the class
 * reference before the base object releases the instance handle.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	[global::Android.Runtime.RegisterAttribute ("com/calmeza/calbelor/scanning/internal/IScanDriver", DoNotGenerateAcw=true)]
	internal class IScanDriverInvoker : global::Java.Lang.Object, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver {
		/// <summary>
		/// Looked up once per type load for the interface itself, and used only by Validate. It is
		/// separate from class_ref, which holds the concrete class of each wrapped instance.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/IScanDriver");

		/// <summary>
		/// Global reference to the wrapped instance's concrete class. Every method ID below is
		/// resolved against it, so it must stay valid until Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a handle of the wrong Java type
		/// throws InvalidCastException before the base object ever takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.calmeza.calbelor.scanning.internal.IScanDriver"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The field is zeroed after deletion, so a repeated Dispose call does not delete the
			// same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IScanDriverInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. Promoting it to a global one lets it outlive the constructor, and the local
			// is freed at once so it does not hold a slot in the local-reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IScanDriverInvoker); }
		}

		static Delegate cb_get_JJJ;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable delegate on the first request and returns the same cached
		/// instance on every later call.
		/// </summary>
		static Delegate GetGet_JJJHandler ()
		{
			if (cb_get_JJJ == null)
				cb_get_JJJ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long, long, long, IntPtr> (n_Get_JJJ));
			return cb_get_JJJ;
		}

		/// <summary>
		/// Java-to-managed path. It borrows native__this with DoNotTransfer because Java keeps
		/// ownership, calls the managed Get, and converts the result into a new local JNI handle
		/// for the Java caller.
		/// </summary>
		static IntPtr n_Get_JJJ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_get_JJJ;
		/// <summary>
		/// The method ID is cached per instance after the first lookup. The three longs fill the
		/// stack array in p0, p1, p2 order to match the (JJJ) signature, and TransferLocalRef hands
		/// the returned local reference to the wrapper to release.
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

		static Delegate cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
#pragma warning disable 0169
		static Delegate GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler ()
		{
			if (cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == null)
				cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, long, long, long, IntPtr, long> (n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_));
			return cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
		}

		/// <summary>
		/// Both the receiver and the ParcelableObject argument are borrowed with DoNotTransfer
		/// because the Java caller still owns those references. Set's long result is passed back
		/// unchanged.
		/// </summary>
		static long n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2, IntPtr native_p3)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (native_p3, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.Set (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
		public unsafe long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3)
		{
			if (id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == IntPtr.Zero)
				id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNIEnv.GetMethodID (class_ref, "set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J");
			// Four slots in signature order, with the ParcelableObject passed as an object JValue
			// in the last slot. The long from CallLongMethod is returned as is.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			long __ret = JNIEnv.CallLongMethod (Handle, id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_, __args);
			return __ret;
		}

		static Delegate cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_;
#pragma warning disable 0169
		static Delegate GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_Handler ()
		{
			if (cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_ == null)
				cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_));
			return cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_;
		}

		/// <summary>
		/// The receiver and the callback object are both borrowed rather than owned, matching the
		/// other entry points.
		/// </summary>
		static void n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCallback (p0);
		}
#pragma warning restore 0169

		IntPtr id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_;
		public unsafe void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverCallback p0)
		{
			if (id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_ == IntPtr.Zero)
				id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanDriverCallback;)V");
			// A single-slot argument array; the Java method returns void, so CallVoidMethod yields
			// nothing to convert.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_, __args);
		}

		static Delegate cb_asBinder;
#pragma warning disable 0169
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_AsBinder));
			return cb_asBinder;
		}

		/// <summary>
		/// Returns the managed binder as a fresh local JNI handle, which the Java side then owns.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		IntPtr id_asBinder;
		public unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// asBinder takes no arguments, so no argument array is built. The returned local
			// reference is transferred to the resulting IBinder wrapper.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod  (Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
		}

	}
}
