/*
 * Exposes the Java class com/fenneto/galdador/audio/NativeAudioInterface to managed code through
 * JNI, and lets Java call back into managed overrides. Each Java method has a group of four
 * members: a cached method ID, a public virtual wrapper that packs its arguments into JValue slots
 * and calls Java, a static n_ callback that turns a Java call into a call on the managed wrapper,
 * and a handler getter named in the Register attribute that builds that callback's delegate once.
 * Every wrapper resolves the Java class through class_ref and its method ID on first use, then
 * caches both in static fields. Whether a wrapper calls Java virtually or nonvirtually depends on
 * ThresholdType. All the wrappers return the Java boolean result unchanged.
 */
using System;
using Android.Runtime;

namespace Com.Fenneto.Galdador.Audio
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']"
	[global::Android.Runtime.Register ("com/fenneto/galdador/audio/NativeAudioInterface", DoNotGenerateAcw=true)]
	public partial class NativeAudioInterface : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference that JNIEnv.FindClass fills in through the ref parameter,
		/// so the class is looked up once and reused by every later class_ref read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup below uses this class, so it resolves the Java class on first use
		/// rather than when the type loads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenneto/galdador/audio/NativeAudioInterface", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class that the wrappers fall back to when the managed object is a subclass;
		/// used as the target of the nonvirtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper compares GetType() against this type: an exact match means a plain virtual
		/// Java call, and any subclass means a nonvirtual call on ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (NativeAudioInterface); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given JNI reference or leaves it with the caller.
		/// </summary>
		protected NativeAudioInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI method ID of the no-argument Java constructor, resolved on the first
		/// construction of an exact NativeAudioInterface.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/constructor[@name='NativeAudioInterface' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe NativeAudioInterface () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when this managed object is being created for a Java
			// object that already exists; returning here keeps a second Java object from being
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own registered Java type, not of
				// this base class, so creation is keyed by the runtime type and the "()V"
				// constructor signature instead of the cached id_ctor.
				if (GetType () != typeof (NativeAudioInterface)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is looked up only once; every later construction of this
				// exact type reuses it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and returns a local reference;
				// TransferLocalRef hands that reference to this wrapper, which keeps it as its own
				// handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object allocated above; the allocation and the
				// constructor call are two separate steps, and this one must come second.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback delegate for addAudioSourceToMixedSource in a static field, so it is
		/// created only once and stays referenced for as long as native code may call it.
		/// </summary>
		static Delegate cb_addAudioSourceToMixedSource_JJ;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute names this method; the runtime calls it when binding the Java
		/// native method to managed code and receives the cached wrapper around
		/// n_AddAudioSourceToMixedSource_JJ.
		/// </summary>
		static Delegate GetAddAudioSourceToMixedSource_JJHandler ()
		{
			if (cb_addAudioSourceToMixedSource_JJ == null)
				cb_addAudioSourceToMixedSource_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, bool>) n_AddAudioSourceToMixedSource_JJ);
			return cb_addAudioSourceToMixedSource_JJ;
		}

		/// <summary>
		/// The entry point for calls from Java: jnienv and native__this come from JNI, and the two
		/// longs are the Java arguments in order.
		/// </summary>
		static bool n_AddAudioSourceToMixedSource_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			// DoNotTransfer because the reference to this belongs to the JNI caller; GetObject
			// finds or creates the managed peer without taking it over.
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual managed method, so a managed override runs when one exists.
			return __this.AddAudioSourceToMixedSource (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for addAudioSourceToMixedSource; its signature (JJ)Z means two Java
		/// longs in and one boolean out.
		/// </summary>
		static IntPtr id_addAudioSourceToMixedSource_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='addAudioSourceToMixedSource' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("addAudioSourceToMixedSource", "(JJ)Z", "GetAddAudioSourceToMixedSource_JJHandler")]
		public virtual unsafe bool AddAudioSourceToMixedSource (long p0, long p1)
		{
			// Lazy lookup: the first call pays for GetMethodID, and later calls reuse the static
			// ID.
			if (id_addAudioSourceToMixedSource_JJ == IntPtr.Zero)
				id_addAudioSourceToMixedSource_JJ = JNIEnv.GetMethodID (class_ref, "addAudioSourceToMixedSource", "(JJ)Z");
			try {
				// Two slots, one per Java parameter, filled in the same order as the signature;
				// stackalloc keeps them on the stack for the length of this call only.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// When the object is exactly this type, a virtual call reaches the Java method as
				// normal. For a managed subclass, a virtual call would reach the subclass's Java
				// override, which calls back into its managed override and recurses if that
				// override calls base; the nonvirtual call goes straight to this class's Java
				// code. In that branch the method ID is looked up again on every call, not cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_addAudioSourceToMixedSource_JJ, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addAudioSourceToMixedSource", "(JJ)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for createAudioSourceFile, built once by the getter below.
		/// </summary>
		static Delegate cb_createAudioSourceFile_JII;
#pragma warning disable 0169
		static Delegate GetCreateAudioSourceFile_JIIHandler ()
		{
			if (cb_createAudioSourceFile_JII == null)
				cb_createAudioSourceFile_JII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int, int, bool>) n_CreateAudioSourceFile_JII);
			return cb_createAudioSourceFile_JII;
		}

		/// <summary>
		/// Takes one long and two ints from Java, matching the (JII)Z signature, and passes them to
		/// the managed method in the same order.
		/// </summary>
		static bool n_CreateAudioSourceFile_JII (IntPtr jnienv, IntPtr native__this, long p0, int p1, int p2)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAudioSourceFile (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createAudioSourceFile, (JII)Z: one long, two ints, boolean result.
		/// </summary>
		static IntPtr id_createAudioSourceFile_JII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='createAudioSourceFile' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("createAudioSourceFile", "(JII)Z", "GetCreateAudioSourceFile_JIIHandler")]
		public virtual unsafe bool CreateAudioSourceFile (long p0, int p1, int p2)
		{
			if (id_createAudioSourceFile_JII == IntPtr.Zero)
				id_createAudioSourceFile_JII = JNIEnv.GetMethodID (class_ref, "createAudioSourceFile", "(JII)Z");
			try {
				// Three slots: slot 0 holds the long and slots 1 and 2 hold the ints, the same
				// order as in (JII)Z; any change to the parameter list has to change the slot
				// count, this order and the signature strings together.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// Uses the same virtual or nonvirtual choice as the other wrappers: an exact type
				// goes through the cached ID, and a subclass goes nonvirtually to ThresholdClass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_createAudioSourceFile_JII, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createAudioSourceFile", "(JII)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for createAudioSourceMixed; it has the same shape as the
		/// createAudioSourceFile one but is kept separately because it targets a different Java
		/// method.
		/// </summary>
		static Delegate cb_createAudioSourceMixed_JII;
#pragma warning disable 0169
		static Delegate GetCreateAudioSourceMixed_JIIHandler ()
		{
			if (cb_createAudioSourceMixed_JII == null)
				cb_createAudioSourceMixed_JII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int, int, bool>) n_CreateAudioSourceMixed_JII);
			return cb_createAudioSourceMixed_JII;
		}

		/// <summary>
		/// Converts a Java call to createAudioSourceMixed into a call on the managed virtual method
		/// with the same three arguments.
		/// </summary>
		static bool n_CreateAudioSourceMixed_JII (IntPtr jnienv, IntPtr native__this, long p0, int p1, int p2)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAudioSourceMixed (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createAudioSourceMixed, also (JII)Z; the name string passed to GetMethodID
		/// is what tells it apart from the other (JII)Z methods.
		/// </summary>
		static IntPtr id_createAudioSourceMixed_JII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='createAudioSourceMixed' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("createAudioSourceMixed", "(JII)Z", "GetCreateAudioSourceMixed_JIIHandler")]
		public virtual unsafe bool CreateAudioSourceMixed (long p0, int p1, int p2)
		{
			if (id_createAudioSourceMixed_JII == IntPtr.Zero)
				id_createAudioSourceMixed_JII = JNIEnv.GetMethodID (class_ref, "createAudioSourceMixed", "(JII)Z");
			try {
				// Three JValue slots for the long and two ints, in signature order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_createAudioSourceMixed_JII, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createAudioSourceMixed", "(JII)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for createAudioSourceOpus, whose Func type lists JNIEnv, this, one
		/// long, five ints and the bool result.
		/// </summary>
		static Delegate cb_createAudioSourceOpus_JIIIII;
#pragma warning disable 0169
		static Delegate GetCreateAudioSourceOpus_JIIIIIHandler ()
		{
			if (cb_createAudioSourceOpus_JIIIII == null)
				cb_createAudioSourceOpus_JIIIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int, int, int, int, int, bool>) n_CreateAudioSourceOpus_JIIIII);
			return cb_createAudioSourceOpus_JIIIII;
		}

		/// <summary>
		/// Receives the six Java arguments and forwards them unchanged, in order.
		/// </summary>
		static bool n_CreateAudioSourceOpus_JIIIII (IntPtr jnienv, IntPtr native__this, long p0, int p1, int p2, int p3, int p4, int p5)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAudioSourceOpus (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		static IntPtr id_createAudioSourceOpus_JIIIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='createAudioSourceOpus' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register ("createAudioSourceOpus", "(JIIIII)Z", "GetCreateAudioSourceOpus_JIIIIIHandler")]
		public virtual unsafe bool CreateAudioSourceOpus (long p0, int p1, int p2, int p3, int p4, int p5)
		{
			if (id_createAudioSourceOpus_JIIIII == IntPtr.Zero)
				id_createAudioSourceOpus_JIIIII = JNIEnv.GetMethodID (class_ref, "createAudioSourceOpus", "(JIIIII)Z");
			try {
				// Six slots, matching the six parameters counted in the signature; a mismatch
				// between the slot count and the signature would pass the wrong arguments to Java.
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				// Exact type: a virtual call through the cached ID; subclass: a nonvirtual call
				// with a fresh GetMethodID on ThresholdClass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_createAudioSourceOpus_JIIIII, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createAudioSourceOpus", "(JIIIII)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for createAudioSourcePCM, created on the first request and then
		/// reused.
		/// </summary>
		static Delegate cb_createAudioSourcePCM_JII;
#pragma warning disable 0169
		static Delegate GetCreateAudioSourcePCM_JIIHandler ()
		{
			if (cb_createAudioSourcePCM_JII == null)
				cb_createAudioSourcePCM_JII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int, int, bool>) n_CreateAudioSourcePCM_JII);
			return cb_createAudioSourcePCM_JII;
		}

		/// <summary>
		/// Forwards a Java createAudioSourcePCM call, one long and two ints, to the managed method.
		/// </summary>
		static bool n_CreateAudioSourcePCM_JII (IntPtr jnienv, IntPtr native__this, long p0, int p1, int p2)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAudioSourcePCM (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createAudioSourcePCM with signature (JII)Z.
		/// </summary>
		static IntPtr id_createAudioSourcePCM_JII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='createAudioSourcePCM' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("createAudioSourcePCM", "(JII)Z", "GetCreateAudioSourcePCM_JIIHandler")]
		public virtual unsafe bool CreateAudioSourcePCM (long p0, int p1, int p2)
		{
			if (id_createAudioSourcePCM_JII == IntPtr.Zero)
				id_createAudioSourcePCM_JII = JNIEnv.GetMethodID (class_ref, "createAudioSourcePCM", "(JII)Z");
			try {
				// The long goes in slot 0 and the two ints in slots 1 and 2.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_createAudioSourcePCM_JII, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createAudioSourcePCM", "(JII)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for createAudioSourceSpeex; its Func has thirteen type arguments
		/// before the result: JNIEnv, this, one long and ten ints.
		/// </summary>
		static Delegate cb_createAudioSourceSpeex_JIIIIIIIIII;
#pragma warning disable 0169
		static Delegate GetCreateAudioSourceSpeex_JIIIIIIIIIIHandler ()
		{
			if (cb_createAudioSourceSpeex_JIIIIIIIIII == null)
				cb_createAudioSourceSpeex_JIIIIIIIIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int, int, int, int, int, int, int, int, int, int, bool>) n_CreateAudioSourceSpeex_JIIIIIIIIII);
			return cb_createAudioSourceSpeex_JIIIIIIIIII;
		}

		/// <summary>
		/// The widest callback in the class, taking eleven Java arguments (p0 to p10) that are
		/// forwarded one to one.
		/// </summary>
		static bool n_CreateAudioSourceSpeex_JIIIIIIIIII (IntPtr jnienv, IntPtr native__this, long p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CreateAudioSourceSpeex (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for createAudioSourceSpeex; (JIIIIIIIIII)Z has one J followed by ten I, which
		/// gives the eleven parameters.
		/// </summary>
		static IntPtr id_createAudioSourceSpeex_JIIIIIIIIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='createAudioSourceSpeex' and count(parameter)=11 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='int'] and parameter[11][@type='int']]"
		[Register ("createAudioSourceSpeex", "(JIIIIIIIIII)Z", "GetCreateAudioSourceSpeex_JIIIIIIIIIIHandler")]
		public virtual unsafe bool CreateAudioSourceSpeex (long p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10)
		{
			if (id_createAudioSourceSpeex_JIIIIIIIIII == IntPtr.Zero)
				id_createAudioSourceSpeex_JIIIIIIIIII = JNIEnv.GetMethodID (class_ref, "createAudioSourceSpeex", "(JIIIIIIIIII)Z");
			try {
				// Eleven slots, indexed 0 to 10, with p0 as the long and p1 to p10 as the ints, in
				// the order of the signature.
				JValue* __args = stackalloc JValue [11];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				__args [8] = new JValue (p8);
				__args [9] = new JValue (p9);
				__args [10] = new JValue (p10);
				// Follows the same dispatch rule as the shorter wrappers; the nonvirtual branch
				// must repeat the full eleven-parameter signature string exactly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_createAudioSourceSpeex_JIIIIIIIIII, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createAudioSourceSpeex", "(JIIIIIIIIII)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for destroyAudioSource, which takes a single long.
		/// </summary>
		static Delegate cb_destroyAudioSource_J;
#pragma warning disable 0169
		static Delegate GetDestroyAudioSource_JHandler ()
		{
			if (cb_destroyAudioSource_J == null)
				cb_destroyAudioSource_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_DestroyAudioSource_J);
			return cb_destroyAudioSource_J;
		}

		/// <summary>
		/// Turns a Java destroyAudioSource call into a call on the managed virtual method.
		/// </summary>
		static bool n_DestroyAudioSource_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DestroyAudioSource (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for destroyAudioSource, (J)Z: one long, boolean result.
		/// </summary>
		static IntPtr id_destroyAudioSource_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='destroyAudioSource' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("destroyAudioSource", "(J)Z", "GetDestroyAudioSource_JHandler")]
		public virtual unsafe bool DestroyAudioSource (long p0)
		{
			if (id_destroyAudioSource_J == IntPtr.Zero)
				id_destroyAudioSource_J = JNIEnv.GetMethodID (class_ref, "destroyAudioSource", "(J)Z");
			try {
				// One slot for the single long argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_destroyAudioSource_J, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroyAudioSource", "(J)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for handleNoiseGate, which takes a long and a boolean.
		/// </summary>
		static Delegate cb_handleNoiseGate_JZ;
#pragma warning disable 0169
		static Delegate GetHandleNoiseGate_JZHandler ()
		{
			if (cb_handleNoiseGate_JZ == null)
				cb_handleNoiseGate_JZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool, bool>) n_HandleNoiseGate_JZ);
			return cb_handleNoiseGate_JZ;
		}

		/// <summary>
		/// The Java boolean arrives as a managed bool and is passed on unchanged with the long.
		/// </summary>
		static bool n_HandleNoiseGate_JZ (IntPtr jnienv, IntPtr native__this, long p0, bool p1)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HandleNoiseGate (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for handleNoiseGate; in (JZ)Z the first Z is the boolean parameter and the one
		/// after the parenthesis is the return type.
		/// </summary>
		static IntPtr id_handleNoiseGate_JZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='handleNoiseGate' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[Register ("handleNoiseGate", "(JZ)Z", "GetHandleNoiseGate_JZHandler")]
		public virtual unsafe bool HandleNoiseGate (long p0, bool p1)
		{
			if (id_handleNoiseGate_JZ == IntPtr.Zero)
				id_handleNoiseGate_JZ = JNIEnv.GetMethodID (class_ref, "handleNoiseGate", "(JZ)Z");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The bool goes into its own JValue after the long, matching the (JZ)Z order.
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_handleNoiseGate_JZ, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleNoiseGate", "(JZ)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for initAudioRemoteSound; unlike most methods here, its parameters are
		/// all ints.
		/// </summary>
		static Delegate cb_initAudioRemoteSound_III;
#pragma warning disable 0169
		static Delegate GetInitAudioRemoteSound_IIIHandler ()
		{
			if (cb_initAudioRemoteSound_III == null)
				cb_initAudioRemoteSound_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, bool>) n_InitAudioRemoteSound_III);
			return cb_initAudioRemoteSound_III;
		}

		/// <summary>
		/// Forwards three Java ints to the managed initAudioRemoteSound.
		/// </summary>
		static bool n_InitAudioRemoteSound_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InitAudioRemoteSound (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for initAudioRemoteSound, (III)Z: three ints, boolean result.
		/// </summary>
		static IntPtr id_initAudioRemoteSound_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='initAudioRemoteSound' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("initAudioRemoteSound", "(III)Z", "GetInitAudioRemoteSound_IIIHandler")]
		public virtual unsafe bool InitAudioRemoteSound (int p0, int p1, int p2)
		{
			if (id_initAudioRemoteSound_III == IntPtr.Zero)
				id_initAudioRemoteSound_III = JNIEnv.GetMethodID (class_ref, "initAudioRemoteSound", "(III)Z");
			try {
				// Three int slots in parameter order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_initAudioRemoteSound_III, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initAudioRemoteSound", "(III)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for initAudioVOIP, whose Func carries only JNIEnv and this ahead of
		/// the bool result.
		/// </summary>
		static Delegate cb_initAudioVOIP;
#pragma warning disable 0169
		static Delegate GetInitAudioVOIPHandler ()
		{
			if (cb_initAudioVOIP == null)
				cb_initAudioVOIP = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_InitAudioVOIP);
			return cb_initAudioVOIP;
		}

		/// <summary>
		/// Takes no Java arguments beyond the environment and the target object.
		/// </summary>
		static bool n_InitAudioVOIP (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InitAudioVOIP ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for initAudioVOIP, ()Z: no parameters, boolean result.
		/// </summary>
		static IntPtr id_initAudioVOIP;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='initAudioVOIP' and count(parameter)=0]"
		[Register ("initAudioVOIP", "()Z", "GetInitAudioVOIPHandler")]
		public virtual bool InitAudioVOIP ()
		{
			// With no arguments there is no JValue buffer, so this method needs no unsafe context
			// or try block.
			if (id_initAudioVOIP == IntPtr.Zero)
				id_initAudioVOIP = JNIEnv.GetMethodID (class_ref, "initAudioVOIP", "()Z");
			// Same dispatch rule as the wrappers that take arguments: exact type goes virtual,
			// subclass goes nonvirtual on ThresholdClass.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_initAudioVOIP);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initAudioVOIP", "()Z"));
		}

		/// <summary>
		/// Callback delegate for playAudio, taking one boolean.
		/// </summary>
		static Delegate cb_playAudio_Z;
#pragma warning disable 0169
		static Delegate GetPlayAudio_ZHandler ()
		{
			if (cb_playAudio_Z == null)
				cb_playAudio_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_PlayAudio_Z);
			return cb_playAudio_Z;
		}

		/// <summary>
		/// Forwards the single Java boolean to the managed playAudio.
		/// </summary>
		static bool n_PlayAudio_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PlayAudio (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for playAudio, (Z)Z: boolean in, boolean out.
		/// </summary>
		static IntPtr id_playAudio_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='playAudio' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("playAudio", "(Z)Z", "GetPlayAudio_ZHandler")]
		public virtual unsafe bool PlayAudio (bool p0)
		{
			if (id_playAudio_Z == IntPtr.Zero)
				id_playAudio_Z = JNIEnv.GetMethodID (class_ref, "playAudio", "(Z)Z");
			try {
				// One slot that holds the boolean argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_playAudio_Z, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "playAudio", "(Z)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for playRemoteAudio; its (Z)Z shape is the same as playAudio, but it
		/// is bound to a different Java method.
		/// </summary>
		static Delegate cb_playRemoteAudio_Z;
#pragma warning disable 0169
		static Delegate GetPlayRemoteAudio_ZHandler ()
		{
			if (cb_playRemoteAudio_Z == null)
				cb_playRemoteAudio_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_PlayRemoteAudio_Z);
			return cb_playRemoteAudio_Z;
		}

		/// <summary>
		/// Forwards a Java playRemoteAudio call with its one boolean.
		/// </summary>
		static bool n_PlayRemoteAudio_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PlayRemoteAudio (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for playRemoteAudio; the name string passed to GetMethodID selects it from the
		/// other (Z)Z methods.
		/// </summary>
		static IntPtr id_playRemoteAudio_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='playRemoteAudio' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("playRemoteAudio", "(Z)Z", "GetPlayRemoteAudio_ZHandler")]
		public virtual unsafe bool PlayRemoteAudio (bool p0)
		{
			if (id_playRemoteAudio_Z == IntPtr.Zero)
				id_playRemoteAudio_Z = JNIEnv.GetMethodID (class_ref, "playRemoteAudio", "(Z)Z");
			try {
				// Single boolean slot.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_playRemoteAudio_Z, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "playRemoteAudio", "(Z)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for recordAudio, one boolean argument.
		/// </summary>
		static Delegate cb_recordAudio_Z;
#pragma warning disable 0169
		static Delegate GetRecordAudio_ZHandler ()
		{
			if (cb_recordAudio_Z == null)
				cb_recordAudio_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool>) n_RecordAudio_Z);
			return cb_recordAudio_Z;
		}

		/// <summary>
		/// Forwards a Java recordAudio call to the managed virtual method.
		/// </summary>
		static bool n_RecordAudio_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RecordAudio (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for recordAudio, signature (Z)Z.
		/// </summary>
		static IntPtr id_recordAudio_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='recordAudio' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("recordAudio", "(Z)Z", "GetRecordAudio_ZHandler")]
		public virtual unsafe bool RecordAudio (bool p0)
		{
			if (id_recordAudio_Z == IntPtr.Zero)
				id_recordAudio_Z = JNIEnv.GetMethodID (class_ref, "recordAudio", "(Z)Z");
			try {
				// Single boolean slot.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_recordAudio_Z, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recordAudio", "(Z)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for removeAudioSourceFromMixedSource, whose (JJ)Z shape is the same as
		/// addAudioSourceToMixedSource.
		/// </summary>
		static Delegate cb_removeAudioSourceFromMixedSource_JJ;
#pragma warning disable 0169
		static Delegate GetRemoveAudioSourceFromMixedSource_JJHandler ()
		{
			if (cb_removeAudioSourceFromMixedSource_JJ == null)
				cb_removeAudioSourceFromMixedSource_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, bool>) n_RemoveAudioSourceFromMixedSource_JJ);
			return cb_removeAudioSourceFromMixedSource_JJ;
		}

		/// <summary>
		/// Forwards both Java longs, in order, to the managed method.
		/// </summary>
		static bool n_RemoveAudioSourceFromMixedSource_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveAudioSourceFromMixedSource (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for removeAudioSourceFromMixedSource, (JJ)Z.
		/// </summary>
		static IntPtr id_removeAudioSourceFromMixedSource_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='removeAudioSourceFromMixedSource' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("removeAudioSourceFromMixedSource", "(JJ)Z", "GetRemoveAudioSourceFromMixedSource_JJHandler")]
		public virtual unsafe bool RemoveAudioSourceFromMixedSource (long p0, long p1)
		{
			if (id_removeAudioSourceFromMixedSource_JJ == IntPtr.Zero)
				id_removeAudioSourceFromMixedSource_JJ = JNIEnv.GetMethodID (class_ref, "removeAudioSourceFromMixedSource", "(JJ)Z");
			try {
				// Two long slots; p0 and p1 keep their positions from the signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_removeAudioSourceFromMixedSource_JJ, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAudioSourceFromMixedSource", "(JJ)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for setAudioSourceRemoteSound, one long argument.
		/// </summary>
		static Delegate cb_setAudioSourceRemoteSound_J;
#pragma warning disable 0169
		static Delegate GetSetAudioSourceRemoteSound_JHandler ()
		{
			if (cb_setAudioSourceRemoteSound_J == null)
				cb_setAudioSourceRemoteSound_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_SetAudioSourceRemoteSound_J);
			return cb_setAudioSourceRemoteSound_J;
		}

		/// <summary>
		/// Forwards the single long from Java.
		/// </summary>
		static bool n_SetAudioSourceRemoteSound_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetAudioSourceRemoteSound (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setAudioSourceRemoteSound, (J)Z.
		/// </summary>
		static IntPtr id_setAudioSourceRemoteSound_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='setAudioSourceRemoteSound' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setAudioSourceRemoteSound", "(J)Z", "GetSetAudioSourceRemoteSound_JHandler")]
		public virtual unsafe bool SetAudioSourceRemoteSound (long p0)
		{
			if (id_setAudioSourceRemoteSound_J == IntPtr.Zero)
				id_setAudioSourceRemoteSound_J = JNIEnv.GetMethodID (class_ref, "setAudioSourceRemoteSound", "(J)Z");
			try {
				// One slot for the long.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_setAudioSourceRemoteSound_J, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudioSourceRemoteSound", "(J)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for setAudioSourceVOIP, one long argument.
		/// </summary>
		static Delegate cb_setAudioSourceVOIP_J;
#pragma warning disable 0169
		static Delegate GetSetAudioSourceVOIP_JHandler ()
		{
			if (cb_setAudioSourceVOIP_J == null)
				cb_setAudioSourceVOIP_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_SetAudioSourceVOIP_J);
			return cb_setAudioSourceVOIP_J;
		}

		/// <summary>
		/// Forwards the single long from Java to the managed setAudioSourceVOIP.
		/// </summary>
		static bool n_SetAudioSourceVOIP_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SetAudioSourceVOIP (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setAudioSourceVOIP, (J)Z.
		/// </summary>
		static IntPtr id_setAudioSourceVOIP_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='setAudioSourceVOIP' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setAudioSourceVOIP", "(J)Z", "GetSetAudioSourceVOIP_JHandler")]
		public virtual unsafe bool SetAudioSourceVOIP (long p0)
		{
			if (id_setAudioSourceVOIP_J == IntPtr.Zero)
				id_setAudioSourceVOIP_J = JNIEnv.GetMethodID (class_ref, "setAudioSourceVOIP", "(J)Z");
			try {
				// One slot for the long.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_setAudioSourceVOIP_J, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudioSourceVOIP", "(J)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for shutdownAudio, which takes no arguments.
		/// </summary>
		static Delegate cb_shutdownAudio;
#pragma warning disable 0169
		static Delegate GetShutdownAudioHandler ()
		{
			if (cb_shutdownAudio == null)
				cb_shutdownAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShutdownAudio);
			return cb_shutdownAudio;
		}

		/// <summary>
		/// Calls the managed shutdownAudio with no arguments beyond the resolved target object.
		/// </summary>
		static bool n_ShutdownAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShutdownAudio ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for shutdownAudio, ()Z.
		/// </summary>
		static IntPtr id_shutdownAudio;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='shutdownAudio' and count(parameter)=0]"
		[Register ("shutdownAudio", "()Z", "GetShutdownAudioHandler")]
		public virtual bool ShutdownAudio ()
		{
			// Like initAudioVOIP, this method has no arguments, so it has no JValue buffer and no
			// unsafe block.
			if (id_shutdownAudio == IntPtr.Zero)
				id_shutdownAudio = JNIEnv.GetMethodID (class_ref, "shutdownAudio", "()Z");
			// An exact type calls Java virtually; a subclass calls this class's Java
			// implementation nonvirtually, so a managed override that calls base does not recurse.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_shutdownAudio);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shutdownAudio", "()Z"));
		}

		/// <summary>
		/// Callback delegate for updateAudioSourceRemoteSound, which takes two longs.
		/// </summary>
		static Delegate cb_updateAudioSourceRemoteSound_JJ;
#pragma warning disable 0169
		static Delegate GetUpdateAudioSourceRemoteSound_JJHandler ()
		{
			if (cb_updateAudioSourceRemoteSound_JJ == null)
				cb_updateAudioSourceRemoteSound_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, bool>) n_UpdateAudioSourceRemoteSound_JJ);
			return cb_updateAudioSourceRemoteSound_JJ;
		}

		/// <summary>
		/// Forwards both Java longs to the managed updateAudioSourceRemoteSound.
		/// </summary>
		static bool n_UpdateAudioSourceRemoteSound_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UpdateAudioSourceRemoteSound (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for updateAudioSourceRemoteSound, (JJ)Z.
		/// </summary>
		static IntPtr id_updateAudioSourceRemoteSound_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='updateAudioSourceRemoteSound' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("updateAudioSourceRemoteSound", "(JJ)Z", "GetUpdateAudioSourceRemoteSound_JJHandler")]
		public virtual unsafe bool UpdateAudioSourceRemoteSound (long p0, long p1)
		{
			if (id_updateAudioSourceRemoteSound_JJ == IntPtr.Zero)
				id_updateAudioSourceRemoteSound_JJ = JNIEnv.GetMethodID (class_ref, "updateAudioSourceRemoteSound", "(JJ)Z");
			try {
				// Two long slots in signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_updateAudioSourceRemoteSound_JJ, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateAudioSourceRemoteSound", "(JJ)Z"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for updateAudioSourceVOIP; the byte array arrives as a raw JNI
		/// reference (IntPtr), not as a managed array.
		/// </summary>
		static Delegate cb_updateAudioSourceVOIP_JarrayB;
#pragma warning disable 0169
		static Delegate GetUpdateAudioSourceVOIP_JarrayBHandler ()
		{
			if (cb_updateAudioSourceVOIP_JarrayB == null)
				cb_updateAudioSourceVOIP_JarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr, bool>) n_UpdateAudioSourceVOIP_JarrayB);
			return cb_updateAudioSourceVOIP_JarrayB;
		}

		/// <summary>
		/// Java passes a long and a reference to a Java byte[]; the array has to be converted
		/// before the managed method can read it.
		/// </summary>
		static bool n_UpdateAudioSourceVOIP_JarrayB (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Fenneto.Galdador.Audio.NativeAudioInterface __this = global::Java.Lang.Object.GetObject<global::Com.Fenneto.Galdador.Audio.NativeAudioInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray makes a managed byte[] from the Java array; DoNotTransfer leaves the
			// reference with the JNI caller, so it is not released here.
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed method gets the copied array, and any change it makes is to the copy,
			// not yet to the Java array.
			bool __ret = __this.UpdateAudioSourceVOIP (p0, p1);
			// Copies the managed array back so that changes made by a managed override reach the
			// Java caller's array; the copy is skipped when the managed array is null.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for updateAudioSourceVOIP; in (J[B)Z, [B is a Java byte[] that follows the
		/// long.
		/// </summary>
		static IntPtr id_updateAudioSourceVOIP_JarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenneto.galdador.audio']/class[@name='NativeAudioInterface']/method[@name='updateAudioSourceVOIP' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte[]']]"
		[Register ("updateAudioSourceVOIP", "(J[B)Z", "GetUpdateAudioSourceVOIP_JarrayBHandler")]
		public virtual unsafe bool UpdateAudioSourceVOIP (long p0, byte[] p1)
		{
			if (id_updateAudioSourceVOIP_JarrayB == IntPtr.Zero)
				id_updateAudioSourceVOIP_JarrayB = JNIEnv.GetMethodID (class_ref, "updateAudioSourceVOIP", "(J[B)Z");
			// Creates a new Java array from the managed bytes before the call, because Java cannot
			// read a managed array directly.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The second slot carries the JNI array reference, not the bytes themselves.
				__args [1] = new JValue (native_p1);
				bool __rm;
				// The result is kept in a local so the finally block can copy the array back
				// before the method returns.
				if (GetType () == ThresholdType)
					__rm = JNIEnv.CallBooleanMethod  (Handle, id_updateAudioSourceVOIP_JarrayB, __args);
				else
					__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateAudioSourceVOIP", "(J[B)Z"), __args);
				return __rm;
			} finally {
				// The copy-back and the release of the reference run in finally, so they happen
				// even when the Java call throws; when p1 is null, both steps are skipped.
				if (p1 != null) {
					// Copies the Java array's contents back into p1, so the caller sees any change
					// the Java method made to the bytes.
					JNIEnv.CopyArray (native_p1, p1);
					// Releases the local reference created by NewArray; without this, every call
					// would leave one JNI local reference open until the native frame returns.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

	}
}
