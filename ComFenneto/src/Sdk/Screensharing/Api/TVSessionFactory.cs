/*
 * Starts creating a session from an activity, a session-code string and a callback through one
 * static JNI call. The method returns nothing, so the caller learns the outcome only through the
 * callback argument. The Java method ID is resolved once and kept in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenneto.Sdk.Screensharing.Api {
	/// <java-name>
	/// com/teamviewer/sdk/screensharing/api/TVSessionFactory
	/// </java-name>
	[global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionFactory", DoNotGenerateAcw=true)]
	public sealed class TVSessionFactory : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionFactory", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TVSessionFactory); }
		}

		/// <summary>
		/// There is no public constructor, so only the runtime creates instances, and only to wrap
		/// existing Java objects.
		/// </summary>
		internal TVSessionFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_createTVSession_Landroid_app_Activity_Ljava_lang_String_Lcom_teamviewer_sdk_screensharing_api_TVSessionCreationCallback_;

		/// <summary>
		/// <para>Used to create a new TVSession from a session code.</para>
		/// </summary>
		/// <java-name>
		/// createTVSession
		/// </java-name>
		[global::Android.Runtime.Register ("createTVSession", "(Landroid/app/Activity;Ljava/lang/String;Lcom/teamviewer/sdk/screensharing/api/TVSessionCreationCallback;)V", "")]
		public static unsafe void CreateTVSession (global::Android.App.Activity p0, string p1, global::Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCreationCallback p2)
		{
			if (id_createTVSession_Landroid_app_Activity_Ljava_lang_String_Lcom_teamviewer_sdk_screensharing_api_TVSessionCreationCallback_ == IntPtr.Zero)
				id_createTVSession_Landroid_app_Activity_Ljava_lang_String_Lcom_teamviewer_sdk_screensharing_api_TVSessionCreationCallback_ = JNIEnv.GetStaticMethodID (class_ref, "createTVSession", "(Landroid/app/Activity;Ljava/lang/String;Lcom/teamviewer/sdk/screensharing/api/TVSessionCreationCallback;)V");
			// Only the string has to be converted into a new local reference; the activity and the
			// callback go in as references to Java objects that already exist.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The argument order must match the signature: activity first, then the string,
				// then the callback.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_createTVSession_Landroid_app_Activity_Ljava_lang_String_Lcom_teamviewer_sdk_screensharing_api_TVSessionCreationCallback_, __args);
			} finally {
				// Deletes the converted string's local reference even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
