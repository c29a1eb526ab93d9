/*
 * Wraps a Java object of class com.calmeza.calbelor.scanning.internal.IScanService$Stub as a
 * ScanServiceStub, overriding each service method to forward the call to Java through JNI. Method
 * IDs are held in static fields, so the first lookup on any instance serves every later instance,
 * and they are resolved against the base type's class_ref. Each Register attribute names the Java
 * method, its JNI signature and the handler-getter name that connects Java calls back to managed
 * overrides. Java strings created for arguments are deleted in finally blocks, so they are freed
 * even when the Java call throws.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal
{
	/// <summary>
	/// Maps this type to the nested Java Stub class; no Java callable wrapper is generated for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/IScanService$Stub", DoNotGenerateAcw=true)]	
	internal class ScanServiceStubInvoker : ScanServiceStub {

		/// <summary>
		/// Passes the handle and its ownership straight to ScanServiceStub; this constructor does
		/// no type check of its own.
		/// </summary>
		public ScanServiceStubInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		/// <summary>
		/// Tells the base object that this invoker type is the managed type bound to the Java
		/// class.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (ScanServiceStubInvoker); }
		}

		/// <summary>
		/// Static cache shared by all instances of this invoker, unlike the per-instance IDs in
		/// IScanServiceInvoker.
		/// </summary>
		static IntPtr id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
		/// <summary>
		/// The third Register argument is the name of the handler getter,
		/// GetAddScanReceiver…Handler, which supplies the delegate used when Java invokes this
		/// method.
		/// </summary>
		[global::Android.Runtime.Register ("addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V", "GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler")]
		public override unsafe void AddScanReceiver (string p0, int p1, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2)
		{
			if (id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ == IntPtr.Zero)
				id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ = JNIEnv.GetMethodID (class_ref, "addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The finally block deletes the Java string even if building the arguments or the Java
			// call throws.
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod  (Handle, id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_get_JJJ;
		[global::Android.Runtime.Register ("get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGet_JJJHandler")]
		public override unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject Get (long p0, long p1, long p2)
		{
			if (id_get_JJJ == IntPtr.Zero)
				id_get_JJJ = JNIEnv.GetMethodID (class_ref, "get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// TransferLocalRef hands the returned local reference to the new ParcelableObject
			// wrapper, which then owns it.
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod  (Handle, id_get_JJJ, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_getChangesSince_JJ;
		[global::Android.Runtime.Register ("getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetChangesSince_JJHandler")]
		public override unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetChangesSince (long p0, long p1)
		{
			if (id_getChangesSince_JJ == IntPtr.Zero)
				id_getChangesSince_JJ = JNIEnv.GetMethodID (class_ref, "getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Same ownership rule as Get: the returned wrapper owns the result's local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod  (Handle, id_getChangesSince_JJ, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_getCustomizable_J;
		[global::Android.Runtime.Register ("getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetCustomizable_JHandler")]
		public override unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetCustomizable (long p0)
		{
			if (id_getCustomizable_J == IntPtr.Zero)
				id_getCustomizable_J = JNIEnv.GetMethodID (class_ref, "getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The single long argument fills the only slot, matching the (J) signature.
			return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod  (Handle, id_getCustomizable_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
		[global::Android.Runtime.Register ("set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J", "GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler")]
		public override unsafe long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3)
		{
			if (id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == IntPtr.Zero)
				id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNIEnv.GetMethodID (class_ref, "set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// The Java long result is returned as is; there is no object reference to release.
			long __ret = JNIEnv.CallLongMethod  (Handle, id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_, __args);
			return __ret;
		}

		static IntPtr id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_Handler")]
		public override unsafe void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0, string p1)
		{
			if (id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ == IntPtr.Zero)
				id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V");
			// The string is the second parameter; it is released in the finally block below
			// whether or not setCallback throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
