/*
 * Binds the Java class IScanService$Stub and its nested Proxy so that managed code can implement
 * the scan service as an Android Binder and can also call a remote one through JNI. Calls flow
 * both ways. Managed wrappers such as AsBinder, OnTransact and the Proxy methods pack their
 * arguments into JValue arrays and invoke the matching Java method. The static n_ callbacks,
 * reached through the handler names in each Register attribute, unwrap raw JNI handles and call
 * the managed member, so a Java call on a stub method lands on the abstract member a subclass
 * supplies. Each class caches its Java class reference, method ids and callback delegates in
 * static fields on first use, and all instances share them. ThresholdType and ThresholdClass
 * decide on each call whether to dispatch virtually or nonvirtually.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal
{


	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/IScanService$Stub", DoNotGenerateAcw=true)]
	public abstract class ScanServiceStub : global::Android.OS.Binder, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService
	{
		/// <summary>
		/// Cached JNI reference to the Java IScanService$Stub class. It starts as IntPtr.Zero and
		/// is filled by FindClass through the ref argument on the first access to class_ref. It
		/// hides the base Binder's field of the same name, so Binder and this class keep separate
		/// caches.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method id lookup in this class goes through this property. After the first call it
		/// returns the cached handle and does not search for the class again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/IScanService$Stub", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Names the Java class whose implementation counts as the base one. Wrappers pass it to
		/// the nonvirtual JNI calls when the runtime type is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each wrapper. Only an instance whose exact type is
		/// ScanServiceStub takes the virtual call path; any subclass takes the nonvirtual path
		/// against ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ScanServiceStub); }
		}

		/// <summary>
		/// Used when a managed peer is created for a Java object that already exists. The handle is
		/// adopted as given, and transfer says whether this wrapper takes ownership of the JNI
		/// reference.
		/// </summary>
		protected ScanServiceStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method id of the Java no-argument constructor. It is resolved once, on the first
		/// construction that needs it, and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/constructor[@name='IScanService.Stub' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanServiceStub ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, as when Java created the
			// instance and the runtime built this managed peer. Creating a second Java object here
			// would leave two Java objects for one managed instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own type.
			// Java then gets the subclass's callable wrapper, whose overridden methods route back
			// into the managed overrides.
			if (((object) this).GetType () != typeof (ScanServiceStub)) {
				SetHandle (
						JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance only allocates and hands back a local reference, which
				// SetHandle adopts. FinishCreateInstance then runs the Java constructor on that
				// handle. Swapping the two calls would run the constructor before the managed peer
				// holds the handle.
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				return;
			}

			// Otherwise construction goes through the Java stub class's own constructor, and its
			// method id is cached on first use.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Delegate that the runtime registers as the native implementation of asBinder. It is
		/// built once and kept in this field so repeated handler lookups return the same instance.
		/// </summary>
		static Delegate cb_asBinder;
		/// <summary>
		/// Cached JNI method id for asBinder on the stub class, used only on the virtual call path.
		/// </summary>
		static IntPtr id_asBinder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='asBinder' and count(parameter)=0]"
		[Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe global::Android.OS.IBinder AsBinder ()
		{
			// The id is resolved lazily against class_ref, so the class lookup and the method
			// lookup both happen on the first call to AsBinder.
			if (id_asBinder == IntPtr.Zero)
				id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// Worked example: for a subclass MyService whose AsBinder override calls
			// base.AsBinder(), GetType() is MyService, not ScanServiceStub, so the nonvirtual
			// branch runs the Java stub's own asBinder. A virtual call would reach MyService's
			// Java wrapper, come back through n_AsBinder into the override, and loop without end.
			// The returned local reference is taken over by the wrapped IBinder.
			if (((object) this).GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asBinder", "()Landroid/os/IBinder;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector named in the Register attribute on AsBinder. The runtime calls it to get the
		/// delegate it binds to the Java native method when a subclass overrides asBinder.
		/// </summary>
		private static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Entry point for Java calls. It finds the existing managed peer without taking ownership
		/// of the caller's reference, runs the managed AsBinder, and returns a fresh local
		/// reference to the result for Java to own.
		/// </summary>
		private static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}

		/// <summary>
		/// Cached id of the static Java asInterface method. It is looked up with GetStaticMethodID
		/// because the call has no instance.
		/// </summary>
		static IntPtr id_asInterface_Landroid_os_IBinder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='asInterface' and count(parameter)=1 and parameter[1][@type='android.os.IBinder']]"
		[Register ("asInterface", "(Landroid/os/IBinder;)Lcom/calmeza/calbelor/scanning/internal/IScanService;", "")]
		public static unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService AsInterface (global::Android.OS.IBinder p0)
		{
			// Being static, AsInterface has no dispatch choice. It always calls the Java static
			// method on class_ref.
			if (id_asInterface_Landroid_os_IBinder_ == IntPtr.Zero)
				id_asInterface_Landroid_os_IBinder_ = JNIEnv.GetStaticMethodID (class_ref, "asInterface", "(Landroid/os/IBinder;)Lcom/calmeza/calbelor/scanning/internal/IScanService;");
			// One JValue slot on the stack holds the IBinder argument. The space is freed when the
			// method returns, so nothing has to be released.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The Java method returns a local reference. TransferLocalRef passes that reference to
			// the returned wrapper, so this method does not delete it.
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService __ret = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService> (JNIEnv.CallStaticObjectMethod  (class_ref, id_asInterface_Landroid_os_IBinder_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate and method id pair for onTransact, filled lazily like the asBinder pair above.
		/// </summary>
		static Delegate cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		static IntPtr id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='onTransact' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='android.os.Parcel'] and parameter[3][@type='android.os.Parcel'] and parameter[4][@type='int']]"
		[Register ("onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", "GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe bool OnTransact (int p0, global::Android.OS.Parcel p1, global::Android.OS.Parcel p2, int p3)
		{
			// The id is resolved against the stub class itself. The nonvirtual branch instead
			// looks the method up against ThresholdClass on each call.
			if (id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z");
			// Four slots, one for each Java parameter in signature order: int, Parcel, Parcel,
			// int. The Parcel wrappers are passed as object references.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			bool __ret;
			// Same rule as AsBinder: a subclass that calls base.OnTransact reaches the Java stub's
			// onTransact nonvirtually, which keeps the transaction from being sent back into the
			// managed override.
			if (((object) this).GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z"), __args);
			return __ret;
		}

		/// <summary>
		/// Connector the runtime uses to bind Java onTransact to n_OnTransact. The delegate
		/// signature carries the two parcels as raw IntPtr handles.
		/// </summary>
		private static Delegate GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == null)
				cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr, int, bool>) n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I);
			return cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Called from Java during a Binder transaction. The int arguments pass through unchanged,
		/// and only the object handles need unwrapping.
		/// </summary>
		private static bool n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, int p3)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both parcels are wrapped with DoNotTransfer because the Java caller still owns them.
			// The wrappers must not free the caller's references.
			global::Android.OS.Parcel p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The bool result goes back to Java as is, so the managed override alone decides
			// whether the transaction was handled.
			bool __ret = __this.OnTransact (p0, p1, p2, p3);
			return __ret;
		}

		/// <summary>
		/// The stub declares AddScanReceiver as abstract, so unlike asBinder there is no method id
		/// here. This delegate only carries calls from Java into a managed implementation.
		/// </summary>
		static Delegate cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime reaches this handler through the connector name in the Register attribute on
		/// the abstract AddScanReceiver, not through any managed call.
		/// </summary>
		static Delegate GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler ()
		{
			if (cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ == null)
				cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_);
			return cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
		}

		/// <summary>
		/// Entry point for Java calls to addScanReceiver. Arguments arrive as raw handles plus the
		/// int value, in the order of the Java signature.
		/// </summary>
		private static void n_AddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string with DoNotTransfer, so the caller's
			// reference stays valid and is not deleted here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Dispatches to whichever subclass implements the abstract AddScanReceiver, found from
			// the peer for native__this.
			__this.AddScanReceiver (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for calls from Java to get with three long arguments. Longs need no conversion
		/// at the JNI boundary.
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
		/// The three longs pass straight through. The returned ParcelableObject is turned into a
		/// new local reference, which the Java caller then owns.
		/// </summary>
		private static IntPtr n_Get_JJJ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (p0, p1, p2));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for calls from Java to getChangesSince, cached on first request like the
		/// others.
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
		/// Same pattern as n_Get_JJJ: look up the peer, call the abstract member, and hand the
		/// result back as a local reference.
		/// </summary>
		private static IntPtr n_GetChangesSince_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetChangesSince (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for calls from Java to getCustomizable with one long argument.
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
		/// The single long is passed unchanged. The object result becomes a fresh local JNI
		/// reference.
		/// </summary>
		private static IntPtr n_GetCustomizable_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetCustomizable (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for calls from Java to set. The delegate signature returns a long, matching the
		/// J return type in the Java signature.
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
		/// Three longs arrive unchanged and the fourth argument arrives as a raw ParcelableObject
		/// handle.
		/// </summary>
		private static long n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2, IntPtr native_p3)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The object argument is wrapped without taking ownership, because the Java caller
			// keeps its reference for the whole call.
			global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (native_p3, JniHandleOwnership.DoNotTransfer);
			// The long result goes back to Java directly. A primitive needs no reference
			// conversion.
			long __ret = __this.Set (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for calls from Java to setCallback. The delegate type is an Action because the
		/// Java method returns void.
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
		/// Both arguments arrive as handles. The callback object is wrapped and the string is
		/// copied before the managed SetCallback runs.
		/// </summary>
		private static void n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The string is copied with DoNotTransfer, so the Java caller's reference is neither
			// taken over nor deleted.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCallback (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='addScanReceiver' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.calmeza.calbelor.scanning.internal.IScanReceiver']]"
		[Register ("addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V", "GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler")]
		public abstract void AddScanReceiver (string p0, int p1, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='get' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGet_JJJHandler")]
		public abstract global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject Get (long p0, long p1, long p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='getChangesSince' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetChangesSince_JJHandler")]
		public abstract global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetChangesSince (long p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='getCustomizable' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetCustomizable_JHandler")]
		public abstract global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetCustomizable (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='set' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='com.calmeza.calbelor.scanning.internal.ParcelableObject']]"
		[Register ("set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J", "GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler")]
		public abstract long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub']/method[@name='setCallback' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.IScanServiceCallback'] and parameter[2][@type='java.lang.String']]"
		[Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_Handler")]
		public abstract void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0, string p1);

		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']"
		[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/IScanService$Stub$Proxy", DoNotGenerateAcw=true)]
		public class Proxy : global::Java.Lang.Object, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanService
		{
			/// <summary>
			/// Class reference cache for the Java IScanService$Stub$Proxy class. It is separate
			/// from the outer stub's cache because it names a different Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Proxy methods resolve their ids against this Proxy class reference, not against the
			/// stub class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/IScanService$Stub$Proxy", ref java_class_handle);
				}
			}
		
			/// <summary>
			/// Gives the Proxy class as the base implementation for nonvirtual calls made by
			/// managed subclasses of Proxy.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Only an instance whose exact type is ScanServiceStub.Proxy dispatches virtually. A
			/// managed subclass calls the Java proxy's own methods nonvirtually.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ScanServiceStub.Proxy); }
			}

			/// <summary>
			/// Proxy exposes only this handle-adopting constructor. A managed instance therefore
			/// wraps a Java proxy object that already exists and never creates one.
			/// </summary>
			protected Proxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Delegate and id pair backing InterfaceDescriptor, resolved lazily on first use.
			/// </summary>
			static Delegate cb_getInterfaceDescriptor;
			static IntPtr id_getInterfaceDescriptor;
			public virtual unsafe string InterfaceDescriptor {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='getInterfaceDescriptor' and count(parameter)=0]"
				[Register ("getInterfaceDescriptor", "()Ljava/lang/String;", "GetGetInterfaceDescriptorHandler")]
				get {
					// Maps the Java getter getInterfaceDescriptor to a managed property. The
					// Register attribute sits on the getter, so Java overrides route to the
					// property read.
					if (id_getInterfaceDescriptor == IntPtr.Zero)
						id_getInterfaceDescriptor = JNIEnv.GetMethodID (class_ref, "getInterfaceDescriptor", "()Ljava/lang/String;");
					// The returned Java string is converted to a managed string. TransferLocalRef
					// lets the conversion release the local reference it was given.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getInterfaceDescriptor), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInterfaceDescriptor", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Connector through which the runtime binds the Java getInterfaceDescriptor to
			/// n_GetInterfaceDescriptor.
			/// </summary>
			private static Delegate GetGetInterfaceDescriptorHandler ()
			{
				if (cb_getInterfaceDescriptor == null)
					cb_getInterfaceDescriptor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInterfaceDescriptor);
				return cb_getInterfaceDescriptor;
			}

			/// <summary>
			/// Calls from Java read the managed property and return it as a new Java string.
			/// </summary>
			private static IntPtr n_GetInterfaceDescriptor (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewString makes a local reference that the Java caller owns. This helper does
				// not delete it.
				return JNIEnv.NewString (__this.InterfaceDescriptor);
			}

			/// <summary>
			/// Unlike the stub, Proxy has a concrete addScanReceiver, so it keeps both a callback
			/// delegate and a method id.
			/// </summary>
			static Delegate cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
			static IntPtr id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='addScanReceiver' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.calmeza.calbelor.scanning.internal.IScanReceiver']]"
			[Register ("addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V", "GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler")]
			public virtual unsafe void AddScanReceiver (string p0, int p1, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2)
			{
				// The method id is cached on the first call and shared by every Proxy instance.
				if (id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ == IntPtr.Zero)
					id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ = JNIEnv.GetMethodID (class_ref, "addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V");
				// The managed string has to become a Java string before it can go into a JValue.
				// This creates a local reference that this method now owns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The try block makes sure the string reference is released even when the Java
				// call throws.
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2);
					// A virtual call is safe only when the exact type is Proxy. A subclass goes to
					// the Java proxy's implementation nonvirtually, so its own override is not
					// re-entered.
					if (((object) this).GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V"), __args);
				} finally {
					// Deletes the local string reference. Without this, repeated calls on a
					// long-lived thread would use up the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Connector for Java overrides of addScanReceiver in a managed subclass of Proxy.
			/// </summary>
			private static Delegate GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler ()
			{
				if (cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ == null)
					cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_);
				return cb_addScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_;
			}

			/// <summary>
			/// Entry point for Java calls. It unwraps the peer, the string and the receiver without
			/// ownership, then calls the managed AddScanReceiver, which a subclass may override.
			/// </summary>
			private static void n_AddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.AddScanReceiver (p0, p1, p2);
			}

			/// <summary>
			/// Delegate and method id pair for Proxy.asBinder, kept apart from the stub's pair of
			/// the same names.
			/// </summary>
			static Delegate cb_asBinder;
			static IntPtr id_asBinder;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='asBinder' and count(parameter)=0]"
			[Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
			public virtual unsafe global::Android.OS.IBinder AsBinder ()
			{
				// Resolved against the Proxy class. The outer class's id_asBinder belongs to the
				// stub class and is not reused here.
				if (id_asBinder == IntPtr.Zero)
					id_asBinder = JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
				// Same dispatch rule as elsewhere: virtual for an exact Proxy, nonvirtual against
				// ThresholdClass for any subclass. The local reference is taken over by the
				// returned IBinder wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_asBinder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asBinder", "()Landroid/os/IBinder;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector that gives the runtime the delegate for a Java asBinder on a managed Proxy
			/// subclass.
			/// </summary>
			private static Delegate GetAsBinderHandler ()
			{
				if (cb_asBinder == null)
					cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
				return cb_asBinder;
			}

			/// <summary>
			/// Calls from Java get the managed AsBinder result back as a new local reference.
			/// </summary>
			private static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
			}

			/// <summary>
			/// Delegate and method id for Proxy.get. The id is resolved on the first call.
			/// </summary>
			static Delegate cb_get_JJJ;
			static IntPtr id_get_JJJ;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='get' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
			[Register ("get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGet_JJJHandler")]
			public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject Get (long p0, long p1, long p2)
			{
				// The id is looked up against the Proxy class reference using the full JNI
				// signature, three longs and an object return.
				if (id_get_JJJ == IntPtr.Zero)
					id_get_JJJ = JNIEnv.GetMethodID (class_ref, "get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
				// Three stack slots hold the long arguments in Java parameter order. Nothing here
				// needs explicit release.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// The returned ParcelableObject local reference is taken over by the managed
				// wrapper through TransferLocalRef on both branches.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_get_JJJ, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector that supplies the delegate binding Java get to n_Get_JJJ for Proxy
			/// subclasses.
			/// </summary>
			private static Delegate GetGet_JJJHandler ()
			{
				if (cb_get_JJJ == null)
					cb_get_JJJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, long, IntPtr>) n_Get_JJJ);
				return cb_get_JJJ;
			}

			/// <summary>
			/// Passes the longs through, calls the managed Get, and converts the result into a
			/// local reference owned by Java.
			/// </summary>
			private static IntPtr n_Get_JJJ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Get (p0, p1, p2));
			}

			/// <summary>
			/// Delegate and method id for Proxy.getChangesSince.
			/// </summary>
			static Delegate cb_getChangesSince_JJ;
			static IntPtr id_getChangesSince_JJ;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='getChangesSince' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
			[Register ("getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetChangesSince_JJHandler")]
			public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetChangesSince (long p0, long p1)
			{
				// Cached on first use. Later calls skip the JNI lookup.
				if (id_getChangesSince_JJ == IntPtr.Zero)
					id_getChangesSince_JJ = JNIEnv.GetMethodID (class_ref, "getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
				// Two long arguments go into two stack slots, matching the JJ signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Object result handling is the same as in Get: the returned local reference is
				// owned by the new wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getChangesSince_JJ, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector used by the runtime to register n_GetChangesSince_JJ for Java overrides.
			/// </summary>
			private static Delegate GetGetChangesSince_JJHandler ()
			{
				if (cb_getChangesSince_JJ == null)
					cb_getChangesSince_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr>) n_GetChangesSince_JJ);
				return cb_getChangesSince_JJ;
			}

			/// <summary>
			/// Unwraps the peer, calls GetChangesSince and returns a local reference to the result.
			/// </summary>
			private static IntPtr n_GetChangesSince_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetChangesSince (p0, p1));
			}

			/// <summary>
			/// Delegate and method id for Proxy.getCustomizable.
			/// </summary>
			static Delegate cb_getCustomizable_J;
			static IntPtr id_getCustomizable_J;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='getCustomizable' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetCustomizable_JHandler")]
			public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetCustomizable (long p0)
			{
				// Lazy id resolution against the Proxy class, shared across instances.
				if (id_getCustomizable_J == IntPtr.Zero)
					id_getCustomizable_J = JNIEnv.GetMethodID (class_ref, "getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;");
				// A single stack slot holds the one long argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Virtual for exact Proxy instances, nonvirtual for subclasses. Either way the
				// result's local reference passes to the wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getCustomizable_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector binding Java getCustomizable to n_GetCustomizable_J.
			/// </summary>
			private static Delegate GetGetCustomizable_JHandler ()
			{
				if (cb_getCustomizable_J == null)
					cb_getCustomizable_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetCustomizable_J);
				return cb_getCustomizable_J;
			}

			/// <summary>
			/// Calls from Java pass the long straight to the managed GetCustomizable and get its
			/// result back as a local reference.
			/// </summary>
			private static IntPtr n_GetCustomizable_J (IntPtr jnienv, IntPtr native__this, long p0)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetCustomizable (p0));
			}

			/// <summary>
			/// Delegate and method id for Proxy.set, whose Java return type is long.
			/// </summary>
			static Delegate cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
			static IntPtr id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='set' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='com.calmeza.calbelor.scanning.internal.ParcelableObject']]"
			[Register ("set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J", "GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler")]
			public virtual unsafe long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3)
			{
				// Resolved once. The signature string must match the Java method exactly, or
				// GetMethodID finds no method.
				if (id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == IntPtr.Zero)
					id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNIEnv.GetMethodID (class_ref, "set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J");
				// Four slots: three longs followed by the ParcelableObject, which goes in as an
				// object reference.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				long __ret;
			// CallLongMethod returns the primitive directly, so no reference has to be released on
			// either branch.
			if (((object) this).GetType () == ThresholdType)
				__ret = JNIEnv.CallLongMethod  (((global::Java.Lang.Object) this).Handle, id_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_, __args);
			else
				__ret = JNIEnv.CallNonvirtualLongMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J"), __args);
			// The long from Java is returned unchanged to the managed caller.
			return __ret;
			}

			/// <summary>
			/// Connector supplying the delegate that binds Java set to n_Set for Proxy subclasses.
			/// </summary>
			private static Delegate GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler ()
			{
				if (cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ == null)
					cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, long, IntPtr, long>) n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_);
				return cb_set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_;
			}

			/// <summary>
			/// The ParcelableObject handle is wrapped without ownership, and the long result is
			/// returned straight to Java.
			/// </summary>
			private static long n_Set_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_ (IntPtr jnienv, IntPtr native__this, long p0, long p1, long p2, IntPtr native_p3)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject> (native_p3, JniHandleOwnership.DoNotTransfer);
				long __ret = __this.Set (p0, p1, p2, p3);
				return __ret;
			}

			/// <summary>
			/// Delegate and method id for Proxy.setCallback.
			/// </summary>
			static Delegate cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
			static IntPtr id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='IScanService.Stub.Proxy']/method[@name='setCallback' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.IScanServiceCallback'] and parameter[2][@type='java.lang.String']]"
			[Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_Handler")]
			public virtual unsafe void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0, string p1)
			{
				if (id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ == IntPtr.Zero)
					id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V");
				// Only the string needs a new Java reference. The callback object is passed
				// through its existing handle. The string reference is released in the finally
				// block.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					// A subclass that calls base.SetCallback reaches the Java proxy's
					// implementation nonvirtually and avoids looping back through n_SetCallback.
					if (((object) this).GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V"), __args);
				} finally {
					// Frees the local string reference whether the Java call returned normally or
					// threw.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Connector by which the runtime binds Java setCallback to n_SetCallback on Proxy
			/// subclasses.
			/// </summary>
			private static Delegate GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_Handler ()
			{
				if (cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ == null)
					cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_);
				return cb_setCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_;
			}

			/// <summary>
			/// Calls from Java unwrap the callback and copy the string without ownership, then call
			/// the managed SetCallback.
			/// </summary>
			private static void n_SetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.SetCallback (p0, p1);
			}

		}
	}
}
