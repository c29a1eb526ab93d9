using System;
using Android.Runtime;

namespace Garralia.Brc.Android {

	// Metadata.xml XPath interface reference: path="/api/package[@name='garralia.brc.android']/interface[@name='OnBarcodeScanActivityRecognitionListener']"
	[Register ("garralia/brc/android/OnBarcodeScanActivityRecognitionListener")]
	public interface IOnBarcodeScanActivityRecognitionListener : IJavaObject, IDisposable {
	}

	/// <summary>
	/// Carries one recognition from the listener to the handlers of
	/// BarcodeScanActivityScanParameters.Recognition.
	/// </summary>
	public class BarcodeScanActivityRecognitionEventArgs : EventArgs {
	}

	/// <summary>
	/// Installed as the RecognitionListener by the Recognition event; Handler holds the event's
	/// handlers.
	/// </summary>
	[global::Android.Runtime.Register ("mono/garralia/brc/android/OnBarcodeScanActivityRecognitionListenerImplementor")]
	internal sealed class IOnBarcodeScanActivityRecognitionListenerImplementor : global::Java.Lang.Object, IOnBarcodeScanActivityRecognitionListener {

		public IOnBarcodeScanActivityRecognitionListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/garralia/brc/android/OnBarcodeScanActivityRecognitionListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public EventHandler<BarcodeScanActivityRecognitionEventArgs> Handler;

		internal static bool __IsEmpty (IOnBarcodeScanActivityRecognitionListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
