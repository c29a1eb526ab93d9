/*
 * Binds a Java session configuration and its nested Builder. A caller creates a Builder from
 * either a session-code wrapper or a configuration-ID wrapper, can chain the service-case name and
 * description setters, and then calls Build to get a configuration object. Each getter of that
 * object calls the Java getter again on every read and keeps no cached value. Each getter and
 * Builder method resolves its Java method ID once into a static field, calls through JNI on this
 * wrapper's Handle, and releases or hands over every local reference it creates.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenneto.Sdk.Screensharing.Api {
	/// <java-name>
	/// com/teamviewer/sdk/screensharing/api/TVSessionConfiguration
	/// </java-name>
	[global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionConfiguration", DoNotGenerateAcw=true)]
	public sealed class TVSessionConfiguration : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once into java_class_handle; every method-ID lookup below uses
		/// this reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionConfiguration", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TVSessionConfiguration); }
		}

		/// <summary>
		/// Build uses this path through GetObject to wrap the configuration reference that Java
		/// returns.
		/// </summary>
		internal TVSessionConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getConfigId;

		/// <summary>
		/// <para>The configuration ID if <code>Uses ConfigurationID</code> is true.</para>
		/// </summary>
		/// <java-name>
		/// getConfigId
		/// </java-name>
		public string ConfigId {
			[global::Android.Runtime.Register ("getConfigId", "()Ljava/lang/String;", "GetGetConfigIdHandler")] get {
				if (id_getConfigId == IntPtr.Zero)
					id_getConfigId = JNIEnv.GetMethodID (class_ref, "getConfigId", "()Ljava/lang/String;");
				// GetString converts the returned Java string to a managed string, and
				// TransferLocalRef makes it delete the local reference afterwards, so the getter
				// leaves no reference behind.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getConfigId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDescription;

		/// <summary>
		/// <para>The description of the configuration used for the session.</para>
		/// </summary>
		/// <java-name>
		/// getDescription
		/// </java-name>
		public string Description {
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler")]
			get {
				if (id_getDescription == IntPtr.Zero)
					id_getDescription = JNIEnv.GetMethodID (class_ref, "getDescription", "()Ljava/lang/String;");
				// Same pattern as ConfigId: a new JNI call and string conversion on each read.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getDescription), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getSessionCode;

		/// <java-name>
		/// getSessionCode
		/// </java-name>
		public int SessionCode {
			[global::Android.Runtime.Register ("getSessionCode", "()I", "GetGetSessionCodeHandler")]
			get {
				if (id_getSessionCode == IntPtr.Zero)
					id_getSessionCode = JNIEnv.GetMethodID (class_ref, "getSessionCode", "()I");
				// Returns the Java int as is; no conversion or caching happens on the managed
				// side.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getSessionCode);
			}
		}

		static IntPtr id_getSessionCodeName;

		/// <summary>
		/// <para>The name of the configuration used for the session.</para>
		/// </summary>
		/// <java-name>
		/// getSessionCodeName
		/// </java-name>
		public string SessionCodeName {
			[global::Android.Runtime.Register ("getSessionCodeName", "()Ljava/lang/String;", "GetGetSessionCodeNameHandler")]
			get {
				if (id_getSessionCodeName == IntPtr.Zero)
					id_getSessionCodeName = JNIEnv.GetMethodID (class_ref, "getSessionCodeName", "()Ljava/lang/String;");
				// Each read makes a new JNI call, so a value cached by a caller can differ from
				// what a later read returns.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getSessionCodeName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getUsesConfigId;

		/// <summary>
		/// <para>If this returns <code>True</code>, then a ConfigID was used.</para>
		/// </summary>
		/// <java-name>
		/// getUsesConfigId
		/// </java-name>
		public bool UsesConfigId {
			[global::Android.Runtime.Register ("getUsesConfigId", "()Z", "GetGetUsesConfigIdHandler")]
			get {
				if (id_getUsesConfigId == IntPtr.Zero)
					id_getUsesConfigId = JNIEnv.GetMethodID (class_ref, "getUsesConfigId", "()Z");
				// The JNI boolean result is converted to a managed bool on each read.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_getUsesConfigId);
			}
		}

		/// <java-name>
		/// com/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder
		/// </java-name>
		[global::Android.Runtime.Register ("com/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// The '$' in the lookup string is how JNI names a nested class, here Builder
					// inside TVSessionConfiguration.
					return global::Android.Runtime.JNIEnv.FindClass ("com/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// GetObject uses this constructor when a setter's returned Builder reference must be
			/// wrapped.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVSessionCode_;

			/// <summary>
			/// <para>Initialize a TVSessionConfiguration to open an on demand session. </para>
			/// </summary>
			/// <java-name>
			/// &lt;init&gt;
			/// </java-name>
			[global::Android.Runtime.Register (".ctor", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionCode;)V", "")]
			public unsafe Builder (global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionCode p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java object is already attached, the Java constructor is not run a second
				// time.
				if (Handle != IntPtr.Zero)
					return;
				JValue* __args = stackalloc JValue [1];
				// JValue takes the Java reference held by the session-code wrapper, so that
				// wrapper's Java object is what the Java constructor receives.
				__args [0] = new JValue (p0);
				if (GetType () != typeof (Builder)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/teamviewer/sdk/screensharing/api/TVSessionCode;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/teamviewer/sdk/screensharing/api/TVSessionCode;)V", __args);
					return;
				}

				if (id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVSessionCode_ == IntPtr.Zero)
					id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVSessionCode_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionCode;)V");
				// StartCreateInstance allocates the Java Builder and FinishCreateInstance runs the
				// constructor that the signature selects, here the one taking a session code;
				// Handle is usable only after both steps.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVSessionCode_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVSessionCode_, __args);
			}

			static IntPtr id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVConfigurationID_;

			/// <summary>
			/// <para>Initialize a TVSessionConfiguration to open an on demand remote controll session.</para>
			/// </summary>
			/// <java-name>
			/// &lt;init&gt;
			/// </java-name>
			[global::Android.Runtime.Register (".ctor", "(Lcom/teamviewer/sdk/screensharing/api/TVConfigurationID;)V", "")]
			public unsafe Builder (global::Com.Fenneto.Sdk.Screensharing.Api.TVConfigurationID p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Follows the same creation steps as the session-code constructor, but the
				// signature selects the Java constructor that takes a configuration ID.
				if (Handle != IntPtr.Zero)
					return;
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () != typeof (Builder)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/teamviewer/sdk/screensharing/api/TVConfigurationID;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/teamviewer/sdk/screensharing/api/TVConfigurationID;)V", __args);
					return;
				}

				if (id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVConfigurationID_ == IntPtr.Zero)
					id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVConfigurationID_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/teamviewer/sdk/screensharing/api/TVConfigurationID;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVConfigurationID_, __args),
						JniHandleOwnership.TransferLocalRef);
				// Handle is set before this call, because FinishCreateInstance runs the
				// constructor on that handle.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_teamviewer_sdk_screensharing_api_TVConfigurationID_, __args);
			}

			static IntPtr id_build;

			/// <java-name>
			/// build
			/// </java-name>
			[global::Android.Runtime.Register ("build", "()Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration;", "")]
			public unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration;");
				// TransferLocalRef gives the returned local reference to the wrapper, so the
				// caller has nothing to release.
				global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration __rsval = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_build), JniHandleOwnership.TransferLocalRef);
				return __rsval;
			}

			static IntPtr id_setServiceCaseDescription_Ljava_lang_String_;

			/// <summary>
			/// <para>A description of the service case. </para>
			/// </summary>
			/// <java-name>
			/// setServiceCaseDescription
			/// </java-name>
			[global::Android.Runtime.Register ("setServiceCaseDescription", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder;", "")]
			public unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration.Builder SetServiceCaseDescription (string p0)
			{
				if (id_setServiceCaseDescription_Ljava_lang_String_ == IntPtr.Zero)
					id_setServiceCaseDescription_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setServiceCaseDescription", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder;");
				// The managed string becomes a new Java local reference, and the finally block
				// deletes it even if the Java call throws; without that, each call would hold one
				// more JNI local reference.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Because the setter returns a Builder, calls can be chained, e.g. new
					// Builder(code).SetServiceCaseName(n).SetServiceCaseDescription(d).Build().
					global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration.Builder __rsval = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setServiceCaseDescription_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rsval;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_setServiceCaseName_Ljava_lang_String_;

			/// <summary>
			/// <para>The name of the service case being created, as displayed in the service client. </para>
			/// </summary>
			/// <java-name>
			/// setServiceCaseName
			/// </java-name>
			[global::Android.Runtime.Register ("setServiceCaseName", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder;", "")]
			public unsafe global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration.Builder SetServiceCaseName (string p0)
			{
				if (id_setServiceCaseName_Ljava_lang_String_ == IntPtr.Zero)
					id_setServiceCaseName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setServiceCaseName", "(Ljava/lang/String;)Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration$Builder;");
				// Converts the name to a Java local reference that is released in the finally
				// block below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Wraps the Builder that Java returns, so this call can be chained like
					// SetServiceCaseDescription.
					global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration.Builder __rsval = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Sdk.Screensharing.Api.TVSessionConfiguration.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setServiceCaseName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rsval;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
