/*
 * Lets managed code call a Java object that implements the session-callback interface through JNI,
 * and lets calls arriving from Java reach a managed implementation of that interface. The
 * constructor first checks the handle against the interface class, which is loaded once per type.
 * It then holds the object's own runtime class as a global reference, which Dispose releases. Each
 * managed method looks up its Java method ID against that class on first use and caches it per
 * instance. Each Get…Handler method builds, once per type, a delegate over a static n_ stub that
 * unwraps the JNI arguments and forwards to the managed interface.
 */
using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api
{
    [global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionCallback", DoNotGenerateAcw=true)]
    internal class ITVSessionCallbackInvoker : global::Java.Lang.Object, global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback {
        /// <summary>
        /// Loaded once when the type initializes; Validate tests every incoming handle against this
        /// interface class, not against the object's concrete class.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionCallback");

        /// <summary>
        /// Global reference to the wrapped object's concrete class, used for method-ID lookup and
        /// reported as ThresholdClass; owned by this instance until Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed object for handle; transfer states whether the caller's JNI
        /// reference is handed over to the result or stays with the caller.
        /// </summary>
        public static global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback>(handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException naming the object's actual Java class when it does not
        /// implement the interface, so a mismatched handle never reaches the base constructor.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                        JNIEnv.GetClassNameFromInstance (handle), "com.teamviewer.sdk.screensharing.api.TVSessionCallback"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Deletes the class reference and zeroes the field, so a repeated Dispose skips the
            // delete; the base dispose then releases the object handle itself.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ITVSessionCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that dies with the current JNI frame, so it
            // is promoted to a global one and the local copy is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override IntPtr ThresholdClass {
            get { return this.class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ITVSessionCallbackInvoker); }
        }

        /// <summary>
        /// Static, so one delegate is shared by every instance; null until the first handler
        /// request.
        /// </summary>
        static Delegate cb_onTVSessionEnd;
#pragma warning disable 0169
        static Delegate GetOnTVSessionEndHandler ()
        {
            // Casts the stub to the JNI shape (env, this) before wrapping it, and keeps the result
            // so later requests reuse the same delegate.
            if (cb_onTVSessionEnd == null)
                cb_onTVSessionEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTVSessionEnd);
            return cb_onTVSessionEnd;
        }

        /// <summary>
        /// Resolves the managed object behind native__this without taking over the reference, which
        /// stays owned by the Java caller, then forwards the call.
        /// </summary>
        static void n_OnTVSessionEnd (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnTVSessionEnd ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Zero means the method ID has not been looked up yet for this instance.
        /// </summary>
        IntPtr id_onTVSessionEnd;
        public void OnTVSessionEnd ()
        {
            // Signature ()V is a method with no arguments and a void return.
            if (id_onTVSessionEnd == IntPtr.Zero)
                id_onTVSessionEnd = JNIEnv.GetMethodID (class_ref, "onTVSessionEnd", "()V");
            JNIEnv.CallVoidMethod (Handle, id_onTVSessionEnd);
        }

        static Delegate cb_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_;
#pragma warning disable 0169
        static Delegate GetOnTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_Handler ()
        {
            if (cb_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_ == null)
                cb_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_);
            return cb_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_;
        }

        static void n_OnTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The error argument is wrapped with DoNotTransfer as well, since its reference also
            // belongs to the caller's frame.
            global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError p0 = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnTVSessionError (p0);
        }
#pragma warning restore 0169

        IntPtr id_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_;
        public unsafe void OnTVSessionError (global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionError p0)
        {
            if (id_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_ == IntPtr.Zero)
                id_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_ = JNIEnv.GetMethodID (class_ref, "onTVSessionError", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionError;)V");
            // A one-element argument array on the stack carries the error object's handle; it is
            // valid only while this call runs.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_onTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_, __args);
        }

    }
}
