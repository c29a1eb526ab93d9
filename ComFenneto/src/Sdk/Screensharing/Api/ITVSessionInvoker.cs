/*
 * Lets managed code drive a Java session object through JNI, and lets Java calls reach a managed
 * implementation of the session interface. The constructor checks the handle against the interface
 * class, which is found once per type. It then pins the object's own class with a global
 * reference, which Dispose releases and which is the class used to resolve method IDs. Each of the
 * three operations has two parts: a static delegate cache with an n_ stub that unwraps JNI
 * arguments and calls the managed interface, and a managed method that looks up its Java method ID
 * once per instance and invokes it. This type does not enforce any order between registering a
 * callback, starting and stopping.
 */
using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api
{
    [global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSession", DoNotGenerateAcw=true)]
    internal class ITVSessionInvoker : global::Java.Lang.Object, global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession {
        /// <summary>
        /// Loaded at type initialization and used only by Validate to test each incoming handle.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSession");

        /// <summary>
        /// Global reference to the concrete class of the wrapped session, owned by this instance;
        /// method IDs are resolved against it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed object for handle, passing along whether ownership of the JNI
        /// reference transfers.
        /// </summary>
        public static global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession>(handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException before the base constructor runs if the Java object is not a
        /// session; the message names the object's actual class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                        JNIEnv.GetClassNameFromInstance (handle), "com.teamviewer.sdk.screensharing.api.TVSession"));
            return handle;
        }

        /// <summary>
        /// The class reference is deleted only while it is non-zero and is then cleared, which
        /// keeps repeated disposal from deleting it twice.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ITVSessionInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The local class reference would become invalid when the JNI frame ends, so it is
            // replaced by a global reference and the local is deleted.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override IntPtr ThresholdClass {
            get { return this.class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ITVSessionInvoker); }
        }

        /// <summary>
        /// Per-type delegate for the callback-setter stub; null until first requested.
        /// </summary>
        static Delegate cb_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_;
#pragma warning disable 0169
        static Delegate GetSetTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_Handler ()
        {
            if (cb_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_ == null)
                cb_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_);
            return cb_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_;
        }

        /// <summary>
        /// Unwraps the receiver and the callback argument without taking over either reference,
        /// then calls the managed setter.
        /// </summary>
        static void n_SetTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The callback is typed as its interface, so the result may be an invoker wrapping a
            // Java callback object.
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetTVSessionCallback (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for the setter, zero until first use on this instance.
        /// </summary>
        IntPtr id_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_;
        public unsafe void SetTVSessionCallback (global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallback p0)
        {
            if (id_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_ == IntPtr.Zero)
                id_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_ = JNIEnv.GetMethodID (class_ref, "setTVSessionCallback", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionCallback;)V");
            // One stack slot holds the callback's handle; JValue takes the handle from the managed
            // wrapper passed in.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_setTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_, __args);
        }

        /// <summary>
        /// Per-type delegate for the start stub, created lazily.
        /// </summary>
        static Delegate cb_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_;
#pragma warning disable 0169
        static Delegate GetStart_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_Handler ()
        {
            if (cb_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_ == null)
                cb_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_);
            return cb_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_;
        }

        /// <summary>
        /// Wraps the configuration reference without ownership and forwards it to the managed
        /// Start.
        /// </summary>
        static void n_Start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration p0 = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Start (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for start, looked up once per instance against class_ref.
        /// </summary>
        IntPtr id_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_;
        public unsafe void Start (global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration p0)
        {
            // The signature takes one session-configuration object and returns void.
            if (id_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_ == IntPtr.Zero)
                id_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_ = JNIEnv.GetMethodID (class_ref, "start", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration;)V");
            // The configuration's handle is passed in a one-element stack array that is valid only
            // for this call.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (Handle, id_start_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_, __args);
        }

        /// <summary>
        /// Per-type delegate for the stop stub; its JNI shape has no argument beyond env and this.
        /// </summary>
        static Delegate cb_stop;
#pragma warning disable 0169
        static Delegate GetStopHandler ()
        {
            if (cb_stop == null)
                cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
            return cb_stop;
        }

        /// <summary>
        /// Resolves the managed session behind native__this, without taking over the reference, and
        /// calls its Stop.
        /// </summary>
        static void n_Stop (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.ITVSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Stop ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Zero until the first Stop call on this instance looks up the ID.
        /// </summary>
        IntPtr id_stop;
        public void Stop ()
        {
            // Signature ()V: no arguments and no return value, so no argument array is built.
            if (id_stop == IntPtr.Zero)
                id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");
            JNIEnv.CallVoidMethod (Handle, id_stop);
        }

    }
}
