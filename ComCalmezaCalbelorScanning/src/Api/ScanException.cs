using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='ScanException']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/ScanException", DoNotGenerateAcw=true)]
	public class ScanException : global::Java.Lang.Exception {

		protected ScanException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
