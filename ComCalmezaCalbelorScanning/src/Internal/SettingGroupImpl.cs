using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingGroupImpl']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingGroupImpl", DoNotGenerateAcw=true)]
	public class SettingGroupImpl : global::Com.Calmeza.Calbelor.Scanning.Internal.CustomizableImpl, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingGroupImpl", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SettingGroupImpl); }
		}

		protected SettingGroupImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
