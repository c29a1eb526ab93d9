/*
 * Exposes a Java barcode-scanning activity class to .NET through JNI, so that managed code can
 * read and write three static string fields and call two static launch methods on it. Every member
 * resolves the Java class through class_ref and looks up each field or method ID lazily, caching
 * it in a static IntPtr where zero means "not looked up yet". Managed strings are turned into Java
 * strings before a call and their local references are released afterwards. The constructors tie a
 * managed instance to a Java object, creating the Java object when none exists yet.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Text;

namespace Garralia.Brc.Android
{
	[global::Android.Runtime.Register ("garralia/brc/android/BarcodeScanActivity", DoNotGenerateAcw=true)]
	public class BarcodeScanActivity : global::Android.App.Activity
	{


		/// <summary>
		/// Reads or writes the Java static String field INTENT_EXTRA_RESULTS_COUNT. The field ID is
		/// resolved on the first use by either accessor and shared by both.
		/// </summary>
		[global::Android.Runtime.Register ("INTENT_EXTRA_RESULTS_COUNT")]
		public static string IntentExtraResultsCount
		{
			get
			{
				if (INTENT_EXTRA_RESULTS_COUNT_jfieldId == IntPtr.Zero)
					INTENT_EXTRA_RESULTS_COUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTENT_EXTRA_RESULTS_COUNT", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTENT_EXTRA_RESULTS_COUNT_jfieldId);
				// GetString turns the returned Java reference into a managed string and takes over
				// the local reference, so it is released here and not left to the caller.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (INTENT_EXTRA_RESULTS_COUNT_jfieldId == IntPtr.Zero)
					INTENT_EXTRA_RESULTS_COUNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTENT_EXTRA_RESULTS_COUNT", "Ljava/lang/String;");
				// The setter builds a Java string from the managed value, stores it, and deletes
				// its local reference in the finally block, so the reference is released even if
				// SetStaticField throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetStaticField (class_ref, INTENT_EXTRA_RESULTS_COUNT_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same pattern as IntentExtraResultsCount, but bound to the Java field
		/// INTENT_EXTRA_RESULT_TYPE_NAME_; note the trailing underscore in the Java name.
		/// </summary>
		[global::Android.Runtime.Register ("INTENT_EXTRA_RESULT_TYPE_NAME_")]
		public static string IntentExtraResultTypeName {
			get {
				if (INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId == IntPtr.Zero)
					INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTENT_EXTRA_RESULT_TYPE_NAME_", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId == IntPtr.Zero)
					INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTENT_EXTRA_RESULT_TYPE_NAME_", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetStaticField (class_ref, INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr INTENT_EXTRA_RESULT_TYPE_NAME__jfieldId;

		/// <summary>
		/// Same pattern again, bound to the Java field INTENT_EXTRA_RESULT_VALUE_.
		/// </summary>
		[global::Android.Runtime.Register ("INTENT_EXTRA_RESULT_VALUE_")]
		public static string IntentExtraResultValue {
			get {
				if (INTENT_EXTRA_RESULT_VALUE__jfieldId == IntPtr.Zero)
					INTENT_EXTRA_RESULT_VALUE__jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTENT_EXTRA_RESULT_VALUE_", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTENT_EXTRA_RESULT_VALUE__jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (INTENT_EXTRA_RESULT_VALUE__jfieldId == IntPtr.Zero)
					INTENT_EXTRA_RESULT_VALUE__jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTENT_EXTRA_RESULT_VALUE_", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetStaticField (class_ref, INTENT_EXTRA_RESULT_VALUE__jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr INTENT_EXTRA_RESULT_VALUE__jfieldId;

		static IntPtr INTENT_EXTRA_RESULTS_COUNT_jfieldId;

		/// <summary>
		/// FindClass resolves the Java class by its slash-separated name and keeps the handle in
		/// java_class_handle, so later calls reuse it instead of searching again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("garralia/brc/android/BarcodeScanActivity", ref java_class_handle);
			}
		}

		/// <summary>
		/// These two overrides give the runtime the Java class and the managed type this binding
		/// stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (BarcodeScanActivity); }
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected BarcodeScanActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BarcodeScanActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass's own type
				// with the no-argument signature, so the Java side matches the subclass rather
				// than this base class.
				if (GetType () != typeof (BarcodeScanActivity)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// For this exact class, the cached no-argument constructor ID is used; it is
				// looked up once and reused.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_ctor;

		/// <summary>
		/// Calls the Java static method with eight arguments. Only the string p2 needs converting;
		/// the activity, listener and view go in as the handles of their Java objects, and the int
		/// and bool values go in directly.
		/// </summary>
		[global::Android.Runtime.Register ("showBarcodeScanActivityForResult", "(Landroid/app/Activity;ILjava/lang/String;IZZLsdt/brc/android/OnBarcodeScanActivityRecognitionListener;Landroid/view/View;)V", "")]
		public unsafe static void ShowBarcodeScanActivityForResult (global::Android.App.Activity p0, int p1, string p2, int p3, bool p4, bool p5, global::Garralia.Brc.Android.IOnBarcodeScanActivityRecognitionListener p6, global::Android.Views.View p7)
		{
			if (id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILjava_lang_String_IZZLsdt_brc_android_OnBarcodeScanActivityRecognitionListener_Landroid_view_View_ == IntPtr.Zero)
				id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILjava_lang_String_IZZLsdt_brc_android_OnBarcodeScanActivityRecognitionListener_Landroid_view_View_ = JNIEnv.GetStaticMethodID (class_ref, "showBarcodeScanActivityForResult", "(Landroid/app/Activity;ILjava/lang/String;IZZLsdt/brc/android/OnBarcodeScanActivityRecognitionListener;Landroid/view/View;)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The eight JValue slots sit on the stack and must follow the order of the JNI
				// signature: Activity, int, String, int, bool, bool, listener, View.
				JValue* __args = stackalloc JValue[8];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILjava_lang_String_IZZLsdt_brc_android_OnBarcodeScanActivityRecognitionListener_Landroid_view_View_, __args);
			} finally {
				// The Java string made for p2 is deleted in all cases, including when the Java
				// call throws.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static IntPtr id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILjava_lang_String_IZZLsdt_brc_android_OnBarcodeScanActivityRecognitionListener_Landroid_view_View_;

		/// <summary>
		/// Overload taking a parameters object in place of the separate values; it passes three
		/// arguments and has no string to convert, so nothing needs releasing afterwards.
		/// </summary>
		[global::Android.Runtime.Register ("showBarcodeScanActivityForResult", "(Landroid/app/Activity;ILsdt/brc/android/BarcodeScanActivityScanParameters;)V", "")]
		public unsafe static void ShowBarcodeScanActivityForResult (global::Android.App.Activity p0, int p1, global::Garralia.Brc.Android.BarcodeScanActivityScanParameters p2)
		{
			if (id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILsdt_brc_android_BarcodeScanActivityScanParameters_ == IntPtr.Zero)
				id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILsdt_brc_android_BarcodeScanActivityScanParameters_ = JNIEnv.GetStaticMethodID (class_ref, "showBarcodeScanActivityForResult", "(Landroid/app/Activity;ILsdt/brc/android/BarcodeScanActivityScanParameters;)V");
			// Argument order follows the signature: Activity, int, then the parameters object.
			JValue* __args = stackalloc JValue[3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILsdt_brc_android_BarcodeScanActivityScanParameters_, __args);
		}

		static IntPtr id_showBarcodeScanActivityForResult_Landroid_app_Activity_ILsdt_brc_android_BarcodeScanActivityScanParameters_;
	}
}
