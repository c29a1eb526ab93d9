/*
 * Wraps a Java session-code object, so managed code can create one from a string and read its
 * integer code back through JNI. The constructor turns the string into a Java string, allocates
 * and constructs the Java object, and attaches its handle to this wrapper. The SessionCode getter
 * then calls the Java getter on that handle. The class reference and the method IDs are looked up
 * once and kept in static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenneto.Sdk.Screensharing.Api {
	/// <java-name>
	/// com/teamviewer/sdk/screensharing/api/TVSessionCode
	/// </java-name>
	[global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionCode", DoNotGenerateAcw=true)]
	public sealed class TVSessionCode : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the Java class on first use and stores the reference in
		/// java_class_handle, so later reads return the stored reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionCode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TVSessionCode); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether this wrapper takes over the incoming reference.
		/// </summary>
		internal TVSessionCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_;

		/// <summary>
		/// <para>Wraps a previously obtained session code as received from the TeamViewer service.</para>
		/// </summary>
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe TVSessionCode (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached to this wrapper, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (TVSessionCode)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor on the object that
				// StartCreateInstance allocated, and it still reads the string argument, which is
				// why the string's local reference is freed only in the finally block.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// Releases the converted string's local reference on every path, including when
				// the Java constructor throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_getSessionCode;

		/// <summary>
		/// <para>The actual session code wrapped by this class.</para>
		/// </summary>
		/// <java-name>
		/// getSessionCode
		/// </java-name>
		public int SessionCode {
			[global::Android.Runtime.Register ("getSessionCode", "()I", "GetGetSessionCodeHandler")]
			get {
				// Only the first read looks up the method by name and by the signature "()I" (no
				// arguments, int result); later reads reuse the stored ID.
				if (id_getSessionCode == IntPtr.Zero)
					id_getSessionCode = JNIEnv.GetMethodID (class_ref, "getSessionCode", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getSessionCode);
			}
		}
	}
}
