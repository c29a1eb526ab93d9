using System;
using Android.Runtime;

namespace Com.Honeywell {

	/// <summary>
	/// The request and the reply that IExecutor passes to and from the service.
	/// </summary>
	[global::Android.Runtime.Register ("com/honeywell/Message", DoNotGenerateAcw=true)]
	public class Message : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/Message", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Message); }
		}

		protected Message (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
