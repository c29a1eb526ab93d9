using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenneto.Sdk.Screensharing.Api {
	/// <summary>
	/// <para>The TVDebugTools class allows to generate a logfile snapshot of the current event logfile and save it to an SD card download folder.</para>
	/// </summary>
	/// <java-name>
	/// com/teamviewer/sdk/screensharing/api/TVDebugTools
	/// </java-name>
	[global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVDebugTools", DoNotGenerateAcw=true)]
	public sealed class TVDebugTools : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference, filled on the first FindClass call and reused after that, so
		/// the class lookup happens only once per process.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVDebugTools", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TVDebugTools); }
		}

		internal TVDebugTools (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_collectLogfiles_Ljava_lang_String_;

		/// <summary>
		/// <para>Use this method to generate a logfile snapshot of the current event logfile and save it an SD card download folder. </para>
		/// </summary>
		/// <returns>
		/// <para>True if the operation is initiated successfully. </para>
		/// </returns>
		/// <java-name>
		/// collectLogfiles
		/// </java-name>
		[global::Android.Runtime.Register ("collectLogfiles", "(Ljava/lang/String;)Z", "")]
		public unsafe bool CollectLogfiles (string p0)
		{
			// The method ID is looked up lazily and cached in a static field. Two threads racing
			// here both resolve the same ID, so the duplicate write does no harm.
			if (id_collectLogfiles_Ljava_lang_String_ == IntPtr.Zero)
				id_collectLogfiles_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "collectLogfiles", "(Ljava/lang/String;)Z");
			// The managed string becomes a JNI local reference, which has to be released in the
			// finally block even if the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The call goes through the instance handle. If this wrapper has been disposed,
				// the handle is zero and the call fails.
				bool __rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_collectLogfiles_Ljava_lang_String_, __args);
				return __rm;
			} finally {
				// This frees only the string's local reference. The Java side keeps whatever it
				// needs from the argument.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_createInstance_Landroid_content_Context_;

		/// <summary>
		/// <para>Creates a new singleton instance of the TV_DebugTools class. This method may only be called from the render thread of a Unity enviroment.</para>
		/// </summary>
		/// <returns>
		/// <para>The singleton instance of TV_DebugTools.</para>
		/// </returns>
		/// <java-name>
		/// createInstance
		/// </java-name>
		[global::Android.Runtime.Register ("createInstance", "(Landroid/content/Context;)Lcom/teamviewer/sdk/screensharing/api/TVDebugTools;", "")]
		public static unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVDebugTools CreateInstance (global::Android.Content.Context p0)
		{
			// createInstance is static, so it is resolved with GetStaticMethodID against the class
			// rather than an instance.
			if (id_createInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_createInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createInstance", "(Landroid/content/Context;)Lcom/teamviewer/sdk/screensharing/api/TVDebugTools;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef hands the returned local reference to the wrapper, which takes
			// ownership of it. Repeated calls may return a wrapper mapped to the same Java
			// singleton.
			global::Com.Fenneto.Sdk.Screensharing.Api.TVDebugTools __rsval = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVDebugTools> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createInstance_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			return __rsval;
		}

		static IntPtr id_sendReport;

		/// <summary>
		/// <para>Use this method to send the current event logfile of the TeamViewer core. </para>
		/// </summary>
		/// <java-name>
		/// sendReport
		/// </java-name>
		[global::Android.Runtime.Register ("sendReport", "()V", "")]
		public unsafe void SendReport ()
		{
			if (id_sendReport == IntPtr.Zero)
				id_sendReport = JNIEnv.GetMethodID (class_ref, "sendReport", "()V");
			// This takes no arguments, so no argument buffer or local references need cleaning up.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_sendReport);
		}
	}
}
