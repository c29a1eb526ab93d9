using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='StatusImpl']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/StatusImpl", DoNotGenerateAcw=true)]
	public class StatusImpl : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/StatusImpl", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StatusImpl); }
		}

		protected StatusImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
