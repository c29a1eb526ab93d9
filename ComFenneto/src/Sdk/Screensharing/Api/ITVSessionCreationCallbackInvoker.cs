/*
 * Lets managed code call a Java object that implements the session-creation callback interface
 * through JNI, and routes calls from Java back into a managed implementation. The constructor
 * checks the handle against the interface class, which is looked up once per type. It then holds
 * the object's concrete class as a global reference, which Dispose releases, and uses that class
 * to resolve method IDs. The failure and success callbacks follow the same path. A cached delegate
 * over a static n_ stub turns raw JNI arguments into managed objects and calls the interface, and
 * a managed method with a per-instance cached ID calls back into Java.
 */
using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api
{
    [global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionCreationCallback", DoNotGenerateAcw=true)]
    internal class ITVSessionCreationCallbackInvoker : global::Java.Lang.Object, global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback {
        /// <summary>
        /// Interface class loaded when the type initializes; shared by every instance for the
        /// instance-of check in Validate.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionCreationCallback");

        /// <summary>
        /// Global reference to the wrapped object's own class; zero after Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Hands the handle to the runtime, which returns the managed object for it; transfer
        /// decides who keeps the JNI reference.
        /// </summary>
        public static global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback>(handle, transfer);
        }

        /// <summary>
        /// Rejects handles whose Java object does not implement the interface, naming the real
        /// class in the InvalidCastException message.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                        JNIEnv.GetClassNameFromInstance (handle), "com.teamviewer.sdk.screensharing.api.TVSessionCreationCallback"));
            return handle;
        }

        /// <summary>
        /// Frees the global class reference before the base class releases the object, then zeroes
        /// the field so a second call does not free it again.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ITVSessionCreationCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The class reference from GetObjectClass is local, so a global copy is kept for later
            // calls and the local one is released straight away.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override IntPtr ThresholdClass {
            get { return this.class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ITVSessionCreationCallbackInvoker); }
        }

        /// <summary>
        /// Per-type cache for the failure stub's delegate; created on first request and then
        /// reused.
        /// </summary>
        static Delegate cb_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_;
#pragma warning disable 0169
        static Delegate GetOnTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_Handler ()
        {
            if (cb_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_ == null)
                cb_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_);
            return cb_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_;
        }

        /// <summary>
        /// Called from Java with the raw receiver and error references, neither of which is taken
        /// over; both are wrapped, then the managed implementation is invoked.
        /// </summary>
        static void n_OnTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError p0 = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnTVSessionCreationFailed (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID, looked up lazily against class_ref.
        /// </summary>
        IntPtr id_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_;
        public unsafe void OnTVSessionCreationFailed (global::Com.Fenneto.Sdk.Screensharing.Api.TVCreationError p0)
        {
            // The signature takes one creation-error object and returns void.
            if (id_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_ == IntPtr.Zero)
                id_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_ = JNIEnv.GetMethodID (class_ref, "onTVSessionCreationFailed", "(Lcom/teamviewer/sdk/screensharing/api/TVCreationError;)V");
            // The argument array lives on the stack and holds only the error's handle for the
            // duration of the call.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_onTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_, __args);
        }

        /// <summary>
        /// Per-type cache for the success stub's delegate, filled on first request.
        /// </summary>
        static Delegate cb_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_;
#pragma warning disable 0169
        static Delegate GetOnTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_Handler ()
        {
            if (cb_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_ == null)
                cb_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_);
            return cb_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_;
        }

        /// <summary>
        /// Called from Java when a session has been created; the session reference stays owned by
        /// the caller.
        /// </summary>
        static void n_OnTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The session argument is typed as the interface, so GetObject may return an invoker
            // wrapping the Java session object.
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession p0 = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnTVSessionCreationSuccess (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Zero until the first call looks up the Java method ID for this instance.
        /// </summary>
        IntPtr id_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_;
        public unsafe void OnTVSessionCreationSuccess (global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession p0)
        {
            if (id_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_ == IntPtr.Zero)
                id_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_ = JNIEnv.GetMethodID (class_ref, "onTVSessionCreationSuccess", "(Lcom/teamviewer/sdk/screensharing/api/TVSession;)V");
            // Places the session's handle in a one-element stack array and calls the void Java
            // method with it.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_onTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_, __args);
        }

    }
}
