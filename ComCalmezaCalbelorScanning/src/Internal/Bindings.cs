/*
 * Wraps four Java classes (SettingImpl, its nested TypeImpl, and the SettingImpl subclasses
 * ChoiceImpl and RangeImpl) so managed code can create and query them through JNI. Each wrapper
 * resolves its Java class once into a cached reference and builds Java instances by packing
 * constructor arguments into a stack-allocated JValue array. It frees the temporary Java strings
 * and arrays in a finally block. Getters look up their method IDs lazily, then call the Java
 * method either virtually or non-virtually, depending on whether the wrapper is the exact bound
 * type. Static n_ callbacks let Java call those getters on managed subclasses, through delegates
 * created on first request by the handler methods named in the Register attributes.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.OS;

namespace Com.Calmeza.Calbelor.Scanning.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingImpl", DoNotGenerateAcw=true)]
	public class SettingImpl : global::Com.Calmeza.Calbelor.Scanning.Internal.CustomizableImpl, global::Com.Calmeza.Calbelor.Scanning.Api.ISetting {
		/// <summary>
		/// Cached Java class reference for SettingImpl, filled by the first read of class_ref. The
		/// `new` hides the base wrapper's field, so each binding level keeps its own class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup in this class goes through here. FindClass resolves the class on
		/// first use and stores it in java_class_handle; later reads return the stored value.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer value
		/// decides whether this wrapper takes over the incoming reference or leaves it with the
		/// caller.
		/// </summary>
		protected SettingImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID for the four-argument form, looked up the first time an exact SettingImpl
		/// is built this way and reused after. It stays zero while only subclasses use this
		/// constructor.
		/// </summary>
		static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_;
		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl']/constructor[@name='SettingImpl' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.calmeza.calbelor.scanning.api.Setting.Type']]"
		[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V", "")]
		public unsafe SettingImpl (long p0, string p1, string p2, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType p3)
			: base (
					global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Base is given a zero handle. A non-zero handle here means a Java object is already
			// attached to this wrapper, so nothing more is created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// NewString returns local references that must be released. The finally block deletes
			// them whether construction returns early, finishes or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// One slot per argument of the Java signature, in signature order: the long, two
				// strings, then the type object, which JValue passes as its Java handle.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				// A managed subclass has its own Java peer class, so the object is built from that
				// type with the same signature. Using class_ref here would create a plain
				// SettingImpl on the Java side.
				if (GetType () != typeof (SettingImpl)) {
					// TransferLocalRef hands the new local reference to the wrapper, which keeps
					// its own reference from then on. This code must not delete the returned
					// handle itself.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// SetHandle attaches the handle before FinishCreateInstance runs the
					// constructor against it. This order must be kept so the peer is attached when
					// the constructor runs.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V", __args);
					return;
				}

				// A zero ID means it has not been looked up yet, since the field is only ever
				// assigned a looked-up ID.
				if (id_ctor_JLjava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_ == IntPtr.Zero)
					id_ctor_JLjava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V");
				// Same two-step creation as the subclass path, but against the exact SettingImpl
				// class and the cached constructor ID.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_, __args);
			} finally {
				// Runs on every exit, including the early subclass return and any exception, so
				// neither temporary string outlives this constructor as a local reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Constructor ID for the five-argument form with three strings. It is cached separately
		/// from the four-argument ID because the signatures differ.
		/// </summary>
		static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_;
		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl']/constructor[@name='SettingImpl' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='com.calmeza.calbelor.scanning.api.Setting.Type']]"
		[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V", "")]
		public unsafe SettingImpl (long p0, string p1, string p2, string p3, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType p4)
			: base (
					global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Same rule as the four-argument constructor: an attached handle means the Java object
			// already exists.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// One temporary Java string per string argument. All three are released in the finally
			// block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Five slots in signature order: long, three strings, then the type object.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (p4);
				// Managed subclasses are created from their own Java peer class using this
				// five-argument signature.
				if (GetType () != typeof (SettingImpl)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V", __args);
					return;
				}

				// Looked up on first exact-type construction with this signature, then reused.
				if (id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_ == IntPtr.Zero)
					id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/calmeza/calbelor/scanning/api/Setting$Type;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_calmeza_calbelor_scanning_api_Setting_Type_, __args);
			} finally {
				// Deletes all three string references on every exit path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
			}
		}
		/// <summary>
		/// Callback for Java calls to getType. It is built once by GetGetTypeHandler and then
		/// reused.
		/// </summary>
		static Delegate cb_getType;
		#pragma warning disable 0169
		/// <summary>
		/// The runtime reaches this by the name given in the Register attribute on the Type getter.
		/// Renaming it breaks the link between Java's getType and managed overrides.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			// Wraps n_GetType in a delegate via JNINativeWrapper. The delegate is created only on
			// the first request.
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Java enters here when getType is called on an object whose managed peer is SettingImpl
		/// or a subclass. Reading the virtual Type property lets a managed override supply the
		/// result, which goes back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the JNI caller; the looked-up wrapper
			// must not take or release it.
			global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType __ret = __this.Type;
			return JNIEnv.ToLocalJniHandle( __ret);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Method ID for SettingImpl.getType, cached on the first read of Type.
		/// </summary>
		static IntPtr id_getType;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl']/method[@name='getType' and count(parameter)=0]"
		public virtual unsafe global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType Type {
			// Binds this getter to Java getType and names GetGetTypeHandler as its connector,
			// which is how Java calls reach managed overrides.
			[global::Android.Runtime.Register ("getType", "()Lcom/calmeza/calbelor/scanning/api/Setting$Type;", "GetGetTypeHandler")]
			get {
				// Looked up against class_ref, so the ID always refers to SettingImpl's own
				// getType.
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/calmeza/calbelor/scanning/api/Setting$Type;");
				// An exact SettingImpl uses a normal virtual call. For a subclass, a virtual call
				// would reach the subclass's Java peer, which forwards back into the managed
				// override and would loop if that override calls base.Type. The non-virtual branch
				// avoids this and looks up its method ID on each call. TransferLocalRef lets the
				// returned wrapper consume the local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType> (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/calmeza/calbelor/scanning/api/Setting$Type;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Tells the base wrapper which Java class this binding level stands for. The non-virtual
		/// calls in the getters target it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each getter. Any managed subclass differs from it and takes
		/// the non-virtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SettingImpl); }
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$TypeImpl']"
		[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingImpl$TypeImpl", DoNotGenerateAcw=true)]
		public class TypeImpl : global::Com.Calmeza.Calbelor.Scanning.Internal.CustomizableImpl, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType {
			/// <summary>
			/// Constructor ID for TypeImpl's four-argument form: long, string, Class, string.
			/// </summary>
			static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_Class_Ljava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$TypeImpl']/constructor[@name='SettingImpl.TypeImpl' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Class'] and parameter[4][@type='java.lang.String']]"
			[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/Class;Ljava/lang/String;)V", "")]
			public unsafe TypeImpl (long p0, string p1, global::Java.Lang.Class p2, string p3)
				: base (
						global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// An attached handle means the Java object already exists, so construction stops
				// here.
				if (Handle != global::System.IntPtr.Zero)
					return;

				// Only the two strings need temporary references. p2 is already a Java object and
				// is passed as its own handle.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				try {
					// Four slots in signature order: long, string, class object, string.
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [4];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (p2);
					__args [3] = new JValue (native_p3);
					// A managed subclass of TypeImpl is created from its own Java peer class with
					// this signature.
					if (GetType () != typeof (TypeImpl)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/Class;Ljava/lang/String;)V", __args),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/Class;Ljava/lang/String;)V", __args);
						return;
					}

					// Cached after the first exact-type construction.
					if (id_ctor_JLjava_lang_String_Ljava_lang_Class_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_JLjava_lang_String_Ljava_lang_Class_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/Class;Ljava/lang/String;)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_Class_Ljava_lang_String_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_Class_Ljava_lang_String_, __args);
				} finally {
					// Frees only the two temporary strings; p2's reference stays with its owner.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				}
			}
			/// <summary>
			/// Callback delegate for Java calls to myClass, built once by GetMyClassHandler.
			/// </summary>
			static Delegate cb_myClass;
			#pragma warning disable 0169
			/// <summary>
			/// Reached through the name in the Register attribute on MyClass. It must keep that
			/// name.
			/// </summary>
			static Delegate GetMyClassHandler ()
			{
				if (cb_myClass == null)
					cb_myClass = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_MyClass);
				return cb_myClass;
			}

			/// <summary>
			/// Java entry for myClass on a managed peer. It calls the virtual MyClass, so a managed
			/// override applies, and returns the class as a local reference for Java.
			/// </summary>
			static IntPtr n_MyClass (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.TypeImpl __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.TypeImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.MyClass ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID for TypeImpl.myClass, cached on first call.
			/// </summary>
			static IntPtr id_myClass;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$TypeImpl']/method[@name='myClass' and count(parameter)=0]"
			[global::Android.Runtime.Register ("myClass", "()Ljava/lang/Class;", "GetMyClassHandler")]
			public virtual unsafe global::Java.Lang.Class MyClass ()
			{
				// Looked up on TypeImpl's class, not SettingImpl's, since TypeImpl derives from
				// CustomizableImpl and has its own class_ref.
				if (id_myClass == IntPtr.Zero)
					id_myClass = JNIEnv.GetMethodID (class_ref, "myClass", "()Ljava/lang/Class;");
				// Same dispatch rule as SettingImpl.Type. Exact TypeImpl calls virtually;
				// subclasses call TypeImpl's own myClass non-virtually to avoid re-entering their
				// override.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_myClass), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "myClass", "()Ljava/lang/Class;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// TypeImpl's own threshold class, needed because it sits on a separate branch from
			/// SettingImpl.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type check used by MyClass to choose virtual or non-virtual dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TypeImpl); }
			}

			/// <summary>
			/// Hides the base field so TypeImpl caches its own Java class separately.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// The Java name of the nested class uses `$`, matching how the JVM names nested
			/// classes.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingImpl$TypeImpl", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java TypeImpl using the given ownership rule.
			/// </summary>
			protected TypeImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}


		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$ChoiceImpl']"
		[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingImpl$ChoiceImpl", DoNotGenerateAcw=true)]
		public class ChoiceImpl : global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingChoice {
			/// <summary>
			/// Constructor ID for ChoiceImpl: long, three strings and a Serializable array.
			/// </summary>
			static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_io_Serializable_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$ChoiceImpl']/constructor[@name='SettingImpl.ChoiceImpl' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.io.Serializable...']]"
			[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/io/Serializable;)V", "")]
			public unsafe ChoiceImpl (long p0, string p1, string p2, string p3, params global::Java.IO.ISerializable[] p4)
				: base (
						global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// An attached handle means the Java object already exists.
				if (Handle != global::System.IntPtr.Zero)
					return;

				// Three temporary strings are made here, plus an array reference below. All four
				// are released in the finally block.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				// NewArray builds a Java array holding p4's elements as a local reference.
				IntPtr native_p4 = JNIEnv.NewArray (p4);
				try {
					// Five slots in signature order. The last slot carries the Java array, not the
					// managed one.
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [5];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);
					__args [3] = new JValue (native_p3);
					__args [4] = new JValue (native_p4);
					// Managed subclasses of ChoiceImpl are created from their own Java peer class.
					if (GetType () != typeof (ChoiceImpl)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/io/Serializable;)V", __args),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/io/Serializable;)V", __args);
						return;
					}

					// Cached after the first exact-type construction.
					if (id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_io_Serializable_ == IntPtr.Zero)
						id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_io_Serializable_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/io/Serializable;)V");
					// Two-step creation against ChoiceImpl's own class; the order must match the
					// other constructors.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_io_Serializable_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayLjava_io_Serializable_, __args);
				} finally {
					// Releases the strings on every exit path.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
					// Only when p4 was given: CopyArray copies the Java array's elements back into
					// p4 before its local reference is deleted. With a null p4 this step is
					// skipped entirely.
					if (p4 != null) {
						JNIEnv.CopyArray (native_p4, p4);
						JNIEnv.DeleteLocalRef (native_p4);
					} 
				}
			}
			/// <summary>
			/// Callback delegate for Java calls to getNames, built once.
			/// </summary>
			static Delegate cb_getNames;
			#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute on the Names getter.
			/// </summary>
			static Delegate GetGetNamesHandler ()
			{
				if (cb_getNames == null)
					cb_getNames = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNames);
				return cb_getNames;
			}

			/// <summary>
			/// Java entry for getNames. The managed IList&lt;string&gt; from the virtual Names
			/// property is turned into a Java List handle and returned as a local reference.
			/// </summary>
			static IntPtr n_GetNames (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.ChoiceImpl __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.ChoiceImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JavaList<string>.ToLocalJniHandle (__this.Names);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID for ChoiceImpl.getNames, cached on first read.
			/// </summary>
			static IntPtr id_getNames;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$ChoiceImpl']/method[@name='getNames' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.IList<string> Names {
				// The JNI signature only says java.util.List. The string element type exists on
				// the managed side alone.
				[global::Android.Runtime.Register ("getNames", "()Ljava/util/List;", "GetGetNamesHandler")]
				get {
					// Looked up on ChoiceImpl's class_ref, which hides SettingImpl's.
					if (id_getNames == IntPtr.Zero)
						id_getNames = JNIEnv.GetMethodID (class_ref, "getNames", "()Ljava/util/List;");
					// The returned Java list is wrapped as JavaList<string>, which takes over the
					// local reference. Exact ChoiceImpl calls virtually; subclasses call
					// ChoiceImpl's own getNames non-virtually.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getNames), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNames", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Callback delegate for Java calls to getValues, built once.
			/// </summary>
			static Delegate cb_getValues;
			#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute on the Values getter.
			/// </summary>
			static Delegate GetGetValuesHandler ()
			{
				if (cb_getValues == null)
					cb_getValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValues);
				return cb_getValues;
			}

			/// <summary>
			/// Java entry for getValues. It returns the virtual Values list converted to a Java
			/// List handle.
			/// </summary>
			static IntPtr n_GetValues (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.ChoiceImpl __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.ChoiceImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// JavaList<Java.Lang.Object> builds a Java list handle from the managed list
				// returned by Values.
				return JavaList<global::Java.Lang.Object>.ToLocalJniHandle (__this.Values);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID for ChoiceImpl.getValues, cached on first read.
			/// </summary>
			static IntPtr id_getValues;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$ChoiceImpl']/method[@name='getValues' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Object> Values {
				// Like getNames, the element type is not part of the JNI signature; here it is
				// Java.Lang.Object.
				[global::Android.Runtime.Register ("getValues", "()Ljava/util/List;", "GetGetValuesHandler")]
				get {
					if (id_getValues == IntPtr.Zero)
						id_getValues = JNIEnv.GetMethodID (class_ref, "getValues", "()Ljava/util/List;");
					// Same dispatch choice as Names. The resulting wrapper takes ownership of the
					// returned local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getValues), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValues", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// ChoiceImpl's threshold class, overriding SettingImpl's, so inherited getters such as
			/// Type treat ChoiceImpl as a subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type check for ChoiceImpl's getters.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ChoiceImpl); }
			}

			/// <summary>
			/// Hides SettingImpl's field so ChoiceImpl caches its own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingImpl$ChoiceImpl", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java ChoiceImpl.
			/// </summary>
			protected ChoiceImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}


		// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$RangeImpl']"
		[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/SettingImpl$RangeImpl", DoNotGenerateAcw=true)]
		public class RangeImpl : global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl, global::Com.Calmeza.Calbelor.Scanning.Api.ISettingRange {
			/// <summary>
			/// Constructor ID for RangeImpl: long, three strings and two ints.
			/// </summary>
			static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$RangeImpl']/constructor[@name='SettingImpl.RangeImpl' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V", "")]
			public unsafe RangeImpl (long p0, string p1, string p2, string p3, int p4, int p5)
				: base (
						global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// An attached handle means the Java object already exists.
				if (Handle != global::System.IntPtr.Zero)
					return;

				// Only the three strings need temporary references. The ints are passed by value.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				try {
					// Six slots in signature order, with the two ints last.
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [6];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);
					__args [3] = new JValue (native_p3);
					__args [4] = new JValue (p4);
					__args [5] = new JValue (p5);
					// Managed subclasses of RangeImpl are created from their own Java peer class.
					if (GetType () != typeof (RangeImpl)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V", __args),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V", __args);
						return;
					}

					// Cached after the first exact-type construction.
					if (id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_II == IntPtr.Zero)
						id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_II, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_Ljava_lang_String_II, __args);
				} finally {
					// The ints leave nothing to free, so only the three strings are released.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				}
			}
			/// <summary>
			/// Callback delegate for Java calls to getMax, built once.
			/// </summary>
			static Delegate cb_getMax;
			#pragma warning disable 0169
			/// <summary>
			/// The delegate returns int, since getMax returns a primitive and needs no handle
			/// conversion.
			/// </summary>
			static Delegate GetGetMaxHandler ()
			{
				if (cb_getMax == null)
					cb_getMax = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMax);
				return cb_getMax;
			}

			/// <summary>
			/// Java entry for getMax. It returns the virtual Max value directly as a Java int.
			/// </summary>
			static int n_GetMax (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.RangeImpl __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.RangeImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Max;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID for RangeImpl.getMax, cached on first read.
			/// </summary>
			static IntPtr id_getMax;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$RangeImpl']/method[@name='getMax' and count(parameter)=0]"
			public virtual unsafe int Max {
				[global::Android.Runtime.Register ("getMax", "()I", "GetGetMaxHandler")]
				get {
					if (id_getMax == IntPtr.Zero)
						id_getMax = JNIEnv.GetMethodID (class_ref, "getMax", "()I");
					// Int calls return the value itself, so there is no reference to wrap or
					// release. Exact RangeImpl calls virtually; subclasses call RangeImpl's getMax
					// non-virtually.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMax);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMax", "()I"));
				}
			}

			/// <summary>
			/// Callback delegate for Java calls to getMin, built once.
			/// </summary>
			static Delegate cb_getMin;
			#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on Min, which is how the runtime finds it.
			/// </summary>
			static Delegate GetGetMinHandler ()
			{
				if (cb_getMin == null)
					cb_getMin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMin);
				return cb_getMin;
			}

			/// <summary>
			/// Java entry for getMin. It returns the virtual Min value as a Java int.
			/// </summary>
			static int n_GetMin (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.RangeImpl __this = global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Internal.SettingImpl.RangeImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Min;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID for RangeImpl.getMin, cached on first read.
			/// </summary>
			static IntPtr id_getMin;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/class[@name='SettingImpl$RangeImpl']/method[@name='getMin' and count(parameter)=0]"
			public virtual unsafe int Min {
				// Binds Min to getMin with signature ()I.
				[global::Android.Runtime.Register ("getMin", "()I", "GetGetMinHandler")]
				get {
					if (id_getMin == IntPtr.Zero)
						id_getMin = JNIEnv.GetMethodID (class_ref, "getMin", "()I");
					// Same dispatch choice as Max, returning a primitive.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getMin);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMin", "()I"));
				}
			}

			/// <summary>
			/// RangeImpl's threshold class, so inherited getters such as Type treat RangeImpl as a
			/// subclass of SettingImpl.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type check for RangeImpl's getters.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (RangeImpl); }
			}

			/// <summary>
			/// Hides SettingImpl's field so RangeImpl caches its own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested RangeImpl class by its `$` name on first use.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calmeza/calbelor/scanning/internal/SettingImpl$RangeImpl", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java RangeImpl using the given ownership rule.
			/// </summary>
			protected RangeImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
