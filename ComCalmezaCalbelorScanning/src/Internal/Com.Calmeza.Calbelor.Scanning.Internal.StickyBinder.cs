/*
 * Wraps the Java class StickyBinder, built from an Android Context, ServiceConnection and Intent,
 * and forwards bind, bindWithRetry, setLogTag and unbind to it over JNI. Each method works in two
 * directions: the public virtual method calls into Java, while its static n_ method, reached
 * through the handler named in its Register attribute, lets Java call back into a managed
 * override. The nested ICallback interface and its invoker let a Java Callback object pass to and
 * from BindWithRetry, with onAsyncBind as its single method. The nested MyTimerTask wraps a Java
 * TimerTask subclass whose run is reached the same way.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Com.Calmeza.Calbelor.Scanning.Internal;
using Java.Lang;
using Java.Util;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/StickyBinder", DoNotGenerateAcw=true)]
	public class StickyBinder : global::Java.Lang.Object {

		/// <summary>
		/// Filled in by JNIEnv.FindClass on the first read of class_ref and reused afterwards.
		/// </summary>
		static IntPtr java_class_handle;
		internal static  IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/StickyBinder", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StickyBinder); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java StickyBinder; transfer says whether this
		/// wrapper takes over the reference.
		/// </summary>
		protected StickyBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_content_ServiceConnection_Landroid_content_Intent_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/constructor[@name='StickyBinder' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.ServiceConnection'] and parameter[3][@type='android.content.Intent']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/content/ServiceConnection;Landroid/content/Intent;)V", "")]
		public unsafe StickyBinder (Android.Content.Context p0, Android.Content.IServiceConnection p1, Android.Content.Intent p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java peer already exists, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Arguments follow the Java constructor signature: context, service connection,
			// intent.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// A managed subclass needs a Java peer of its own type, so it is created by type and
			// signature instead of the cached constructor ID.
			if (GetType () != typeof (StickyBinder)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/content/ServiceConnection;Landroid/content/Intent;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/content/ServiceConnection;Landroid/content/Intent;)V", __args);
				return;
			}

			// The <init> method ID is looked up once and reused by every later direct
			// construction.
			if (id_ctor_Landroid_content_Context_Landroid_content_ServiceConnection_Landroid_content_Intent_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_content_ServiceConnection_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/content/ServiceConnection;Landroid/content/Intent;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_content_ServiceConnection_Landroid_content_Intent_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_content_ServiceConnection_Landroid_content_Intent_, __args);
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of bind, built once by GetBindHandler and held here
		/// so it stays alive.
		/// </summary>
		static Delegate cb_bind;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Bind; the runtime asks for it when a managed subclass
		/// overrides Bind.
		/// </summary>
		static Delegate GetBindHandler ()
		{
			if (cb_bind == null)
				cb_bind = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Bind);
			return cb_bind;
		}

		/// <summary>
		/// Entry point from Java: finds the managed wrapper for native__this without taking
		/// ownership of the reference, then calls Bind, which may be a managed override.
		/// </summary>
		static bool n_Bind (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Bind ();
		}
#pragma warning restore 0169

		static IntPtr id_bind;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/method[@name='bind' and count(parameter)=0]"
		[Register ("bind", "()Z", "GetBindHandler")]
		public virtual unsafe bool Bind ()
		{
			// The bind method ID is resolved once against StickyBinder and cached.
			if (id_bind == IntPtr.Zero)
				id_bind = JNIEnv.GetMethodID (class_ref, "bind", "()Z");
			// Exact type: a normal virtual call. Subclass: a nonvirtual call pinned to the Java
			// StickyBinder method, so a managed override that calls base.Bind() reaches the Java
			// code instead of dispatching back into itself without end.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_bind);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bind", "()Z"));
		}

		static Delegate cb_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_;
#pragma warning disable 0169
		static Delegate GetBindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_Handler ()
		{
			if (cb_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_ == null)
				cb_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_BindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_);
			return cb_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_;
		}

		/// <summary>
		/// Converts both the receiver and the callback handle to managed objects; a plain Java
		/// callback comes back wrapped so it can be used as ICallback.
		/// </summary>
		static bool n_BindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.ICallback p0 = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.ICallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.BindWithRetry (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/method[@name='bindWithRetry' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.StickyBinder.Callback']]"
		[Register ("bindWithRetry", "(Lcom/calmeza/calbelor/scanning/internal/StickyBinder$Callback;)Z", "GetBindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_Handler")]
		public virtual unsafe bool BindWithRetry (Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.ICallback p0)
		{
			if (id_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_ == IntPtr.Zero)
				id_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_ = JNIEnv.GetMethodID (class_ref, "bindWithRetry", "(Lcom/calmeza/calbelor/scanning/internal/StickyBinder$Callback;)Z");
			// The callback is passed as a single JNI argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			bool __ret;
			// Same virtual or nonvirtual choice as in Bind, for the same reason.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_bindWithRetry_Lcom_calmeza_calbelor_scanning_internal_StickyBinder_Callback_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bindWithRetry", "(Lcom/calmeza/calbelor/scanning/internal/StickyBinder$Callback;)Z"), __args);
			return __ret;
		}

		static Delegate cb_setLogTag_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLogTag_Ljava_lang_String_Handler ()
		{
			if (cb_setLogTag_Ljava_lang_String_ == null)
				cb_setLogTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogTag_Ljava_lang_String_);
			return cb_setLogTag_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string is copied into a managed string without taking ownership of native_p0,
		/// which stays with the Java caller.
		/// </summary>
		static void n_SetLogTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLogTag (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setLogTag_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/method[@name='setLogTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setLogTag", "(Ljava/lang/String;)V", "GetSetLogTag_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLogTag (string p0)
		{
			if (id_setLogTag_Ljava_lang_String_ == IntPtr.Zero)
				id_setLogTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLogTag", "(Ljava/lang/String;)V");
			// NewString creates a JNI local reference; the finally block deletes it even if the
			// Java call throws, so repeated calls do not fill the local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same virtual or nonvirtual choice as in Bind.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLogTag_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLogTag", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_unbind;
#pragma warning disable 0169
		static Delegate GetUnbindHandler ()
		{
			if (cb_unbind == null)
				cb_unbind = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Unbind);
			return cb_unbind;
		}

		/// <summary>
		/// Entry point from Java for unbind on a managed subclass; it finds the wrapper and calls
		/// Unbind.
		/// </summary>
		static void n_Unbind (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unbind ();
		}
#pragma warning restore 0169

		static IntPtr id_unbind;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/method[@name='unbind' and count(parameter)=0]"
		[Register ("unbind", "()V", "GetUnbindHandler")]
		public virtual unsafe void Unbind ()
		{
			if (id_unbind == IntPtr.Zero)
				id_unbind = JNIEnv.GetMethodID (class_ref, "unbind", "()V");
			// Same virtual or nonvirtual choice as in Bind, so an override calling base.Unbind()
			// reaches Java.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_unbind);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unbind", "()V"));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/interface[@name='StickyBinder.Callback']"
		[Register ("com/calmeza/calbelor/scanning/internal/StickyBinder$Callback", "", "Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder/ICallbackInvoker")]
		public interface ICallback : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder']/interface[@name='StickyBinder.Callback']/method[@name='onAsyncBind' and count(parameter)=0]"
			[Register ("onAsyncBind", "()V", "GetOnAsyncBindHandler:Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder/ICallbackInvoker, MetricBarcodeLib")]
			void OnAsyncBind ();
		}

		/// <summary>
		/// Stands for a Java object that implements StickyBinder$Callback but has no managed
		/// implementation, giving GetObject&lt;ICallback&gt; a concrete type to return.
		/// </summary>
		[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/StickyBinder$Callback", DoNotGenerateAcw=true)]
		internal class ICallbackInvoker : global::Java.Lang.Object, ICallback {
			/// <summary>
			/// Static, so the Callback interface class is looked up once, when this type is first
			/// initialized, and is then used by Validate for its instance check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/StickyBinder$Callback");

			/// <summary>
			/// Per instance: the runtime class of the wrapped object, held as a global reference
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static ICallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICallback> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle, and rejects an object that does
			/// not implement Callback with an InvalidCastException that names its actual Java
			/// class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.calmeza.calbelor.scanning.internal.StickyBinder.Callback"));
				return handle;
			}

			/// <summary>
			/// The global class reference is deleted before base disposal and then zeroed, so a
			/// second Dispose skips it.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference that is valid only for the current JNI
			/// call; turning it into a global reference lets ThresholdClass use it later, and the
			/// local one is freed at once.
			/// </summary>
			public ICallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr lref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (lref);
				JNIEnv.DeleteLocalRef (lref);
			}

			/// <summary>
			/// Returns the object's actual Java class rather than the interface, so method IDs are
			/// looked up on the implementing class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICallbackInvoker); }
			}

			static Delegate cb_onAsyncBind;
#pragma warning disable 0169
			static Delegate GetOnAsyncBindHandler ()
			{
				if (cb_onAsyncBind == null)
					cb_onAsyncBind = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAsyncBind);
				return cb_onAsyncBind;
			}

			/// <summary>
			/// Entry point from Java: finds the managed ICallback for native__this and calls its
			/// OnAsyncBind.
			/// </summary>
			static void n_OnAsyncBind (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.ICallback __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnAsyncBind ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Kept per instance rather than static, because each instance looks it up on its own
			/// class_ref.
			/// </summary>
			IntPtr id_onAsyncBind;
			public void OnAsyncBind ()
			{
				if (id_onAsyncBind == IntPtr.Zero)
					id_onAsyncBind = JNIEnv.GetMethodID (class_ref, "onAsyncBind", "()V");
				// Unlike the StickyBinder methods, there is no nonvirtual branch; the call always
				// goes to the Java object's own onAsyncBind.
				JNIEnv.CallVoidMethod (Handle, id_onAsyncBind);
			}

		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder.MyTimerTask']"
		[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/StickyBinder$MyTimerTask", DoNotGenerateAcw=true)]
		public class MyTimerTask : global::Java.Util.TimerTask {

			/// <summary>
			/// Filled in by JNIEnv.FindClass on the first read of class_ref and reused afterwards.
			/// </summary>
			static IntPtr java_class_handle;
			internal static  IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/StickyBinder$MyTimerTask", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MyTimerTask); }
			}

			/// <summary>
			/// The sole constructor takes an existing handle, so a MyTimerTask wrapper is always
			/// made around a Java object that already exists.
			/// </summary>
			protected MyTimerTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_run;
#pragma warning disable 0169
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			/// <summary>
			/// Entry point from Java when the timer fires on a managed subclass; it finds the
			/// wrapper and calls Run.
			/// </summary>
			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.MyTimerTask __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.StickyBinder.MyTimerTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StickyBinder.MyTimerTask']/method[@name='run' and count(parameter)=0]"
			[Register ("run", "()V", "GetRunHandler")]
			public override unsafe void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				// Same virtual or nonvirtual choice as in StickyBinder.Bind, so an override
				// calling base.Run() reaches the Java run.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			}

		}
	}
}
